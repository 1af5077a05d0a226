/*
 * Contract for saving a user's answers one at a time or as a list, listing them and deleting them
 * by user.
 */
using Questionnaire.DataEntities;
using System.Collections.Generic;

namespace Questionnaire.Core.Repository
{
    public interface IUserAnswerRepository
    {
        void SaveUserAnswer(UserAnswer answer);
        bool SaveUserAnswer(List<UserAnswer> userAnswerList);
        List<UserAnswer> GetUserAnswer(int userId);
        bool Delete(int userId);
    }
}
