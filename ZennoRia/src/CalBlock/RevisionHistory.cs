namespace ZennoRia.CalBlock
{
    /// <summary>A single instance of a row in the revision history table</summary>
    public class RevisionHistory
    {
        //members
        private string _description;
        private string _author;
        /// <summary>
        /// The date is kept as text exactly as given and is never parsed or checked here, so any
        /// format passes through.
        /// </summary>
        private string _date;

        /// <summary>
        /// Default constructor of the RevisionHistory class
        /// </summary>
        public RevisionHistory()
        {
        }

        /// <summary>
        /// Constructor of the RevisionHistory class
        /// </summary>
        /// <param name="description">Description of the attribute</param>
        /// <param name="author">Author of the attribute</param>
        /// <param name="date">Date of the attribute</param>
        public RevisionHistory(string description, string author, string date)
        {
            // No argument is validated; null or empty strings are stored unchanged, and the
            // parameterless constructor leaves all three fields null.
            _description = description;
            _author = author;
            _date = date;
        }
        /// <summary>
        /// Description of the attribute
        /// </summary>
        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }

        /// <summary>
        /// Author of the attribute
        /// </summary>
        public string Author
        {
            get { return _author; }
            set { _author = value; }
        }

        /// <summary>
        /// Creation Date of the attribute
        /// </summary>
        public string Date
        {
            get { return _date; }
            set { _date = value; }
        }

    }
}
