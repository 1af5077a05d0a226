/*
 * Contract for creating, counting and deleting users, and for finding one by decimal userId or by
 * int startIndex.
 */
using Questionnaire.DataEntities;

namespace Questionnaire.Core.Repository
{
    public interface IUsersRepository
    {
        Users CreateUser(Users user);
        Users GetUser(decimal userId);
        Users GetUser(int startIndex);
        int GetCount();
        bool Delete(int userId);
    }
}
