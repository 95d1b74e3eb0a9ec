/*
 * Holds one log entry: which user (userId) took which action on which target (targetType and
 * targetId), when, and a readable description. The nested Actions and TargetTypes classes return
 * the fixed strings that callers store in action and targetType. CardController, for example,
 * writes "putOnTrash" or "card" this way instead of spelling out the literals.
 */
using System;

namespace ArmDll.DomainModel
{
    public class Log
    {
        /// <summary>
        /// Every new entry is stamped with the local time when it is created; callers may overwrite
        /// date.
        /// </summary>
        public Log()
        {
            date = DateTime.Now;
        }
        public long id { get { return _id; } set { _id = value; } }
        public DateTime date { get { return _date; } set { _date = value; } }
        public long userId { get { return _userId; } set { _userId = value; } }
        public long targetId { get { return _targetId; } set { _targetId = value; } }
        public string targetType { get { return _targetType; } set { _targetType = value; } }
        public string action { get { return _action; } set { _action = value; } }
        public string description { get { return _description; } set { _description = value; } }

        private long _id;
        private DateTime _date;
        private long _userId;
        private long _targetId;
        private string _targetType;
        private string _action;
        private string _description;

        /// <summary>
        /// Values for the action property; each method returns the same string on every call.
        /// </summary>
        public static class Actions
        {
            public static string create()
            {
                return "create";
            }

            public static string edit()
            {
                return "edit";
            }

            public static string upload()
            {
                return "upload";
            }

            public static string delete()
            {
                return "delete";
            }

            public static string restoreFromTrash()
            {
                return "restoreFromTrash";
            }

            public static string putOnTrash()
            {
                return "putOnTrash";
            }

            public static string load()
            {
                return "load";
            }
        }

        /// <summary>
        /// Values for the targetType property, naming what kind of object targetId refers to.
        /// </summary>
        public static class TargetTypes
        {
            public static string card()
            {
                return "card";
            }

            public static string territory()
            {
                return "territory";
            }

            public static string user()
            {
                return "user";
            }

            public static string subject()
            {
                return "subject";
            }

            public static string edition()
            {
                return "edition";
            }
        }
    }
}
