/*
 * Inserts, reads and deletes UserAnswer rows. Each method opens and disposes its own
 * RepositoryContext, so no change tracking is shared between calls. Reads eagerly load each
 * answer's Options and that option's Question, so the results stay usable after disposal.
 */
using Questionnaire.DataEntities;
using Questionnaire.DataProvider;
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Linq;
using System.Linq.Expressions;

using Questionnaire.Core.Repository;
namespace Questionnaire.SQLServceProvider
{
    public class UserAnswerRepository:IUserAnswerRepository
    {
        public void SaveUserAnswer(UserAnswer answer)
        {
            using (RepositoryContext context = new RepositoryContext())
            {
                context.GetTable<UserAnswer>().InsertOnSubmit(answer);
                context.SubmitChanges();
            }
        }

        /// <summary>
        /// Inserts all answers in one SubmitChanges. The true result carries no information,
        /// because a failure surfaces as an exception rather than as false.
        /// </summary>
        public bool SaveUserAnswer(List<UserAnswer> userAnswerList)
        {
            using (RepositoryContext context = new RepositoryContext())
            {
                context.GetTable<UserAnswer>().InsertAllOnSubmit(userAnswerList);
                context.SubmitChanges();
                return true;
            }
        }

        public List<UserAnswer> GetUserAnswer(int userId)
        {
            DataLoadOptions dataLoadOptions = new DataLoadOptions();
            dataLoadOptions.LoadWith<UserAnswer>(p => p.Options);
            // Chains with the line above, loading answer to Options and then Options to Question,
            // so answer.Options.Question works without a live context.
            dataLoadOptions.LoadWith<Options>(p => p.Question);
            using (RepositoryContext context = new RepositoryContext())
            {
                context.LoadOptions = dataLoadOptions;
                return context.GetTable<UserAnswer>().Where(p => p.userId == userId ).ToList();
            }
        }

        public bool Delete(int userId)
        {
            using (RepositoryContext context = new RepositoryContext())
            {
                // This query is deferred. DeleteAllOnSubmit enumerates it and loads the matching
                // rows before marking them, and true comes back even when nothing matched.
                var answers = context.GetTable<UserAnswer>().Where(p => p.userId == userId);
                context.GetTable<UserAnswer>().DeleteAllOnSubmit(answers);
                context.SubmitChanges();
                return true;
            }
        }

        
    }
}
