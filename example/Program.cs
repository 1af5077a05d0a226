/*
 * Rebuilds a file-based database with fixed seed rows, then calls each repository once and prints
 * the results. CreateDatabase must run first, because Main prints the questions and options it
 * inserts. The user and the answers created along the way are deleted again at the end.
 */
using Questionnaire.DataEntities;
using Questionnaire.DataProvider;
using Questionnaire.SQLServceProvider;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Questionnaire.Example
{
    public class Program
    {
        // Makes the database anew from Questionnaire.sql: two types, three questions, two options each.
        public static void CreateDatabase()
        {
            using (RepositoryContext context = new RepositoryContext())
            {
                // Removes the previous database file so the script starts from nothing;
                // File.Delete does not fail when the file is absent.
                File.Delete(context.Connection.DataSource);
                context.ExecuteCommand(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Questionnaire.sql")));
                context.GetTable<QuestionType>().InsertAllOnSubmit(new[] { new QuestionType { typeId = 1 }, new QuestionType { typeId = 2 } });
                // typeId = i / 2 + 1 with integer division: Tea? and Coffee? (i = 0, 1) get type
                // 1, and Travel? (i = 2) gets type 2.
                context.GetTable<Question>().InsertAllOnSubmit(new[] { "Tea?", "Coffee?", "Travel?" }.Select((text, i) => new Question { questionId = i + 1, typeId = i / 2 + 1, text = text }));
                // questionId = (i + 1) / 2 pairs the options: 1 and 2 go to question 1, 3 and 4 to
                // question 2, and 5 and 6 to question 3.
                context.GetTable<Options>().InsertAllOnSubmit(Enumerable.Range(1, 6).Select(i => new Options { optionId = i, questionId = (i + 1) / 2 }));
                context.SubmitChanges();
            }
        }

        public static void Main()
        {
            CreateDatabase();
            foreach (Question q in new QuestionRepository().GetQuestions())
                Console.WriteLine("{0} type {1}, options {2}", q.text, q.QuestionType.typeId, string.Join(",", q.Options.Select(o => o.optionId)));
            Console.WriteLine("Questions of type 2: " + new QuestionRepository().GetQuestions(2).Count);
            var users = new UsersRepository();
            var answers = new UserAnswerRepository();
            int id = (int)users.CreateUser(new Users()).userId;
            Console.WriteLine("Created user " + id);
            answers.SaveUserAnswer(new UserAnswer { userId = id, optionId = 1 });
            Console.WriteLine("Saved a list: " + answers.SaveUserAnswer(new List<UserAnswer> { new UserAnswer { userId = id, optionId = 3 } }));
            foreach (UserAnswer a in answers.GetUserAnswer(id))
                Console.WriteLine("Answer: option {0} of {1}", a.optionId, a.Options.Question.text);
            // The cast picks the GetUser(decimal) overload, which looks a user up by id; the int
            // overload takes a position instead.
            Console.WriteLine("Answers of user {0}: {1}", id, users.GetUser((decimal)id).UserAnswer.Count);
            // GetUser(0) uses the int overload, so it returns the user at position 0, whatever
            // that user's id is.
            Console.WriteLine("Users: {0}, first: {1}", users.GetCount(), users.GetUser(0).userId);
            Console.WriteLine("Deleted answers: " + answers.Delete(id));
            Console.WriteLine("Deleted user: " + users.Delete(id));
        }
    }
}
