/*
 * Contract for reading questions, either all of them or only those of one typeId.
 */
using Questionnaire.DataEntities;
using System.Collections.Generic;

namespace Questionnaire.Core.Repository
{
    public interface IQuestionRepository
    {
        List<Question> GetQuestions();
        List<Question> GetQuestions(int type);
    }
}
