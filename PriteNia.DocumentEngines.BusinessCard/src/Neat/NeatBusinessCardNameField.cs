namespace PriteNia.DocumentEngines.BusinessCard.Neat
{
    /// <summary>
    /// Implements the <see cref="INeatBusinessCardNameField"/>.
    /// </summary>
    public class NeatBusinessCardNameField : BusinessCardNameField, INeatBusinessCardNameField
    {
        /// <summary>
        /// Each part is held as its own text field so prefix, first, middle, last, suffix and title
        /// can carry separate values.
        /// </summary>
        private ITextField m_prefix;
        private ITextField m_first;
        private ITextField m_middle;
        private ITextField m_last;
        private ITextField m_suffix;
        private ITextField m_title;

        /// <summary>
        /// Initializes a new instance of the <see cref="NeatBusinessCardNameField"/> class.
        /// </summary>
        public NeatBusinessCardNameField():
            this(string.Empty, 0.0f, new TextField(), new TextField(), new TextField(), new TextField(), new TextField(), new TextField())
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="NeatBusinessCardNameField"/> class with the specified
        /// parameters.
        /// </summary>
        /// <param name="text">The raw text from the parser field.</param>
        /// <param name="confidence">The confidence with which the parsed data is correct.</param>
        public NeatBusinessCardNameField(string text, float confidence):
            this(text, confidence, new TextField(), new TextField(), new TextField(), new TextField(), new TextField(), new TextField())
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="NeatBusinessCardNameField"/> class with the specified
        /// parameters.
        /// </summary>
        /// <param name="text">The raw text from the parser field.</param>
        /// <param name="confidence">The confidence with which the parsed data is correct.</param>
        /// <param name="prefix">The prefix field of the name, i.e. Mr.</param>
        /// <param name="first">The first field of the name, i.e. the first name.</param>
        /// <param name="middle">The middle field of the name, i.e. a middle name.</param>
        /// <param name="last">The last field of the name, i.e. a last name.</param>
        /// <param name="suffix">The suffix field of the name, i.e. Jr.</param>
        /// <param name="title">The title of the person, i.e. Director.</param>
        public NeatBusinessCardNameField(string text, float confidence, ITextField prefix, ITextField first,
                                         ITextField middle,ITextField last, ITextField suffix, ITextField title)
            : base(text, confidence)
        {
            // Assigning through the properties runs their null checks, so a null part passed to
            // this constructor throws ArgumentNullException before the object can be used.
            Prefix = prefix;
            First = first;
            Middle = middle;
            Last = last;
            Suffix = suffix;
            Title = title;
        }

        /// <summary>
        /// Defines the 'prefix' of the name, i.e. Mr.
        /// This field will never be null.
        /// </summary>
        public ITextField Prefix
        {
            get { return m_prefix; }
            set 
            {
                // Rejecting null here is what lets the getter promise a non-null value; the
                // default constructors supply empty TextField instances for the same reason.
                if (value == null)
                {
                    // The string is passed as the parameter name argument of
                    // ArgumentNullException, not as its message.
                    throw new System.ArgumentNullException(string.Format("The field cannot be set to null."));
                }
                m_prefix = value; 
            }
        }

        /// <summary>
        /// Defines the 'first' name in the set.
        /// This field will never be null.
        /// </summary>
        public ITextField First
        {
            get { return m_first; }
            set 
            {
                // Same null rule as Prefix; callers read First without checking for null.
                if (value == null)
                {
                    throw new System.ArgumentNullException(string.Format("The field cannot be set to null."));
                }
                m_first = value;
            }
        }

        /// <summary>
        /// Defines the 'middle' name in the set.
        /// This field will never be null.
        /// </summary>
        public ITextField Middle
        {
            get { return m_middle; }
            set
            {
                // Same null rule as Prefix; an absent middle name should be an empty field, not
                // null.
                if (value == null)
                {
                    throw new System.ArgumentNullException(string.Format("The field cannot be set to null."));
                }
                m_middle = value;
            }
        }

        /// <summary>
        /// Defines the 'last' field in the set.
        /// This field will never be null.
        /// </summary>
        public ITextField Last
        {
            get { return m_last; }
            set
            {
                // Same null rule as Prefix, keeping Last always readable.
                if (value == null)
                {
                    throw new System.ArgumentNullException(string.Format("The field cannot be set to null."));
                }
                m_last = value;
            }
        }

        /// <summary>
        /// Defines the 'suffix' field in the set, i.e. Jr. it should indicate a name indication.
        /// This field will never be null.
        /// </summary>
        public ITextField Suffix
        {
            get { return m_suffix; }
            set
            {
                // Same null rule as Prefix; a name with no suffix keeps an empty field.
                if (value == null)
                {
                    throw new System.ArgumentNullException(string.Format("The field cannot be set to null."));
                }
                m_suffix = value;
            }
        }

        /// <summary>
        /// Defines the 'title' of the field, this should indicate the title of the person whose name appears i.e. Director/CEO. 
        /// This field will never be null.
        /// </summary>
        public ITextField Title
        {
            get { return m_title; }
            set
            {
                // Same null rule as Prefix; the title holds a role such as Director and is never
                // null.
                if (value == null)
                {
                    throw new System.ArgumentNullException(string.Format("The field cannot be set to null."));
                }
                m_title = value;
            }
        }
    }
}
