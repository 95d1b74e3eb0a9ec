namespace ArmDll.DomainModel
{
    /// <summary>
    /// Ссылка из редакции на другой документ
    /// </summary>
    public class Link
    {
        /// <summary>
        /// Link does not override Equals, so links compare by reference. Each link points to its
        /// edition and its type.
        /// </summary>
        private long _id;
        private string _source;
        private string _description;
        private Type _type;
        private Edition _edition;

        public long id
        {
            get { return _id; }
            set { _id = value; }
        }

        public string source
        {
            get { return _source; }
            set { _source = value; }
        }

        public string description
        {
            get { return _description; }
            set { _description = value; }
        }

        public Type type
        {
            get { return _type; }
            set { _type = value; }
        }

        public Edition edition
        {
            get { return _edition; }
            set { _edition = value; }
        }
    }
}
