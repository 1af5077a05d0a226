/*
 * Creates, reads, counts and deletes Users rows, opening and disposing a RepositoryContext on each
 * call. Lookups eagerly load a user's UserAnswer collection so that it stays readable afterwards.
 * The GetUser overloads differ only in parameter type, so the argument's static type decides
 * whether a value is read as an id or as a position.
 */
using Questionnaire.DataEntities;
using Questionnaire.Core.Repository;
using System.Data.Linq;
using System.Linq;
using Questionnaire.DataProvider;
using System;

namespace Questionnaire.SQLServceProvider
{
    public class UsersRepository:IUsersRepository
    {
        public Users CreateUser(Users user)
        {
            using (RepositoryContext context = new RepositoryContext())
            {
                context.GetTable<Users>().InsertOnSubmit(user);
                // SubmitChanges writes back any members mapped as database-generated, so the
                // returned instance carries those values.
                context.SubmitChanges();
                return user;
            }
        }

        public Users GetUser(decimal userId)
        {
            DataLoadOptions dataLoadOptions = new DataLoadOptions();
            dataLoadOptions.LoadWith<Users>(p => p.UserAnswer);
            using (RepositoryContext context = new RepositoryContext())
            {
                context.LoadOptions = dataLoadOptions;
                return context.GetTable<Users>().Where(p => p.userId == userId).FirstOrDefault();
            }
        }

        /// <summary>
        /// An int argument binds here, not to the decimal overload. GetUser(0) returns the first
        /// user, and GetUser(GetCount()) returns null because Skip passes every row.
        /// </summary>
        public Users GetUser(int startIndex)
        {
            DataLoadOptions dataLoadOptions = new DataLoadOptions();
            dataLoadOptions.LoadWith<Users>(p => p.UserAnswer);
            using (RepositoryContext context = new RepositoryContext())
            {
                context.LoadOptions = dataLoadOptions;
                return context.GetTable<Users>().Skip(startIndex).Take(1).FirstOrDefault();
            }
        }

        public int GetCount()
        {
            using (RepositoryContext context = new RepositoryContext())
            {
                return context.GetTable<Users>().Count();
            }
        }

        public bool Delete(int userId)
        {
            using (RepositoryContext context = new RepositoryContext())
            {
                var user = context.GetTable<Users>().Where(p => p.userId == userId).FirstOrDefault();
                // An unknown id gives false instead of an exception.
                if (user == null) return false;
                context.GetTable<Users>().DeleteOnSubmit(user);
                context.SubmitChanges();
                return true;
            }
        }
    }
}
