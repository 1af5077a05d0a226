/*
 * Reads Question rows through a fresh RepositoryContext on each call. Each question's Options and
 * QuestionType are loaded eagerly, so the returned list can still be walked after the context is
 * disposed. Both overloads build the same load options, and the second also filters on typeId.
 */
using Questionnaire.Core.Repository;
using Questionnaire.DataEntities;
using Questionnaire.DataProvider;
using System.Collections.Generic;
using System.Linq;

namespace Questionnaire.SQLServceProvider
{
    public class QuestionRepository : IQuestionRepository
    {
        public List<Question> GetQuestions()
        {
            using (RepositoryContext context = new RepositoryContext())
            {
                System.Data.Linq.DataLoadOptions options = new System.Data.Linq.DataLoadOptions();
                options.LoadWith<Question>(p => p.Options);
                options.LoadWith<Question>(p => p.QuestionType);
                // LoadOptions has to be set before any query runs on this context.
                context.LoadOptions = options;
                return context.GetTable<Question>().ToList();
            }
        }

        public List<Question> GetQuestions(int type)
        {
            using (RepositoryContext context = new RepositoryContext())
            {
                System.Data.Linq.DataLoadOptions options = new System.Data.Linq.DataLoadOptions();
                options.LoadWith<Question>(p => p.Options);
                options.LoadWith<Question>(p => p.QuestionType);
                context.LoadOptions = options;
                return context.GetTable<Question>().Where(p => p.typeId == type).ToList();
            }
        }
    }
}
