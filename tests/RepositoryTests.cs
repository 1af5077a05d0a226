/*
 * Checks the repositories against the seed data. xUnit builds a new instance for every test, so
 * the constructor recreates the database each time and no users or answers carry over between
 * tests.
 */
using Questionnaire.DataEntities;
using Questionnaire.Example;
using Questionnaire.SQLServceProvider;
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace Questionnaire.Tests
{
    public class RepositoryTests
    {
        private readonly UsersRepository users = new UsersRepository();
        private readonly UserAnswerRepository answers = new UserAnswerRepository();

        public RepositoryTests() => Program.CreateDatabase();

        [Fact]
        public void GetQuestionsLoadsOptionsAndType()
        {
            Question last = new QuestionRepository().GetQuestions().Last();
            // The last question is Travel?, which the seed gives type 2 and options 5 and 6.
            Assert.Equal(new[] { 5, 6 }, last.Options.Select(o => o.optionId));
            Assert.Equal(2, last.QuestionType.typeId);
            List<Question> typed = new QuestionRepository().GetQuestions(1);
            Assert.Equal(new[] { 1, 2 }, typed.Select(q => q.questionId));
            Assert.Equal(new[] { 3, 4 }, typed[1].Options.Select(o => o.optionId));
            Assert.Equal(1, typed[1].QuestionType.typeId);
        }

        [Fact]
        public void CreateUserAndGetUser()
        {
            decimal first = users.CreateUser(new Users()).userId, second = users.CreateUser(new Users()).userId;
            // Database-generated ids on a fresh table are expected to run consecutively.
            Assert.Equal(first + 1, second);
            answers.SaveUserAnswer(new UserAnswer { userId = second, optionId = 2 });
            Assert.Equal(2, users.GetUser(second).UserAnswer.Single().optionId);
            Assert.Null(users.GetUser(99m));
            Assert.Equal(2, users.GetCount());
            // The int overload takes a position: 1 is the second of two users, and 2 is past the
            // end, hence null.
            Assert.Equal(second, users.GetUser(1).userId);
            Assert.Null(users.GetUser(2));
        }

        [Fact]
        public void DeleteUser()
        {
            int id = (int)users.CreateUser(new Users()).userId;
            Assert.True(users.Delete(id));
            Assert.Equal(0, users.GetCount());
            Assert.False(users.Delete(id));
        }

        [Fact]
        public void SaveGetAndDeleteAnswers()
        {
            Assert.True(answers.SaveUserAnswer(new List<UserAnswer> { new UserAnswer { userId = 1, optionId = 6 }, new UserAnswer { userId = 2, optionId = 3 } }));
            // An empty list is expected to succeed.
            Assert.True(answers.SaveUserAnswer(new List<UserAnswer>()));
            // Option 6 belongs to question 3, Travel?, because (6 + 1) / 2 = 3.
            Assert.Equal("Travel?", answers.GetUserAnswer(1).Single().Options.Question.text);
            // Delete removes only user 1's answers, and user 2 keeps its single one.
            Assert.True(answers.Delete(1));
            Assert.Empty(answers.GetUserAnswer(1));
            Assert.Single(answers.GetUserAnswer(2));
        }
    }
}
