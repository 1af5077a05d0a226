/*
 * Maps five tables for LINQ to SQL and links them. A question has a type and a set of options, and
 * each option points back to its question. A user has a set of answers, and each answer points at
 * the option chosen. The association properties are read-only, so links are made by setting the
 * key columns.
 */
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace Questionnaire.DataEntities
{
    [Table]
    public class QuestionType
    {
        [Column(IsPrimaryKey = true)] public int typeId { get; set; }
    }

    [Table]
    public class Question
    {
        private EntitySet<Options> _Options = new EntitySet<Options>();
        private EntityRef<QuestionType> _QuestionType;
        [Column(IsPrimaryKey = true)] public int questionId { get; set; }
        [Column] public string text { get; set; }
        [Column] public int typeId { get; set; }
        /// <summary>
        /// Storage must name the private field exactly; LINQ to SQL fills it with the options whose
        /// questionId equals this question's key.
        /// </summary>
        [Association(Storage = "_Options", OtherKey = "questionId")]
        public EntitySet<Options> Options => _Options;
        [Association(Storage = "_QuestionType", ThisKey = "typeId", IsForeignKey = true)]
        public QuestionType QuestionType => _QuestionType.Entity;
    }

    [Table]
    public class Options
    {
        private EntityRef<Question> _Question;
        [Column(IsPrimaryKey = true)] public int optionId { get; set; }
        [Column] public int questionId { get; set; }
        [Association(Storage = "_Question", ThisKey = "questionId", IsForeignKey = true)]
        public Question Question => _Question.Entity;
    }

    [Table]
    public class Users
    {
        private EntitySet<UserAnswer> _UserAnswer = new EntitySet<UserAnswer>();
        /// <summary>
        /// Leave it unset on insert: the database assigns it, and the value appears here after
        /// SubmitChanges.
        /// </summary>
        [Column(IsPrimaryKey = true, IsDbGenerated = true)] public decimal userId { get; set; }
        [Association(Storage = "_UserAnswer", OtherKey = "userId")]
        public EntitySet<UserAnswer> UserAnswer => _UserAnswer;
    }

    [Table]
    public class UserAnswer
    {
        private EntityRef<Options> _Options;
        [Column(IsPrimaryKey = true, IsDbGenerated = true)] public decimal answerId { get; set; }
        [Column] public decimal userId { get; set; }
        [Column] public int optionId { get; set; }
        [Association(Storage = "_Options", ThisKey = "optionId", IsForeignKey = true)]
        public Options Options => _Options.Entity;
    }
}
