namespace PriteNia.Classification
{
    /// <summary>
    /// Provides a generic implementation of <see cref="global::PriteNia.Classification.IClassifierResult{TClass}" />
    /// </summary>
    /// <typeparam name="TClass">The generic class this result represents</typeparam>
    public abstract class ClassifierResult<TClass> : IClassifierResult<TClass>
    {
        /// <summary>
        /// Both fields stay as given; neither constructor checks for null, so a default-constructed
        /// result holds an empty name and default(TClass).
        /// </summary>
        private string m_name;
        private TClass m_class;

        /// <summary>
        /// Initializes a new instance of the <see cref="ClassifierResult{TClass}"/> class.
        /// </summary>
        public ClassifierResult() : this(string.Empty, default(TClass))
        {
            // empty
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ClassifierResult{TClass}"/> class.
        /// </summary>
        /// <param name="name">The name of the class.</param>
        /// <param name="value">The value of the class.</param>
        public ClassifierResult(string name, TClass value)
        {
            // The name and value are stored as passed, with no validation, so a null name is kept
            // and returned by Name.
            m_name = name;
            m_class = value;
        }

        #region IClassifierResult<TClass> Members

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>The name of the class.</value>
        /// <returns>A string</returns>
        public string Name
        {
            // The setters replace the stored values directly, so callers may relabel a result
            // after classification.
            get { return m_name; }
            set { m_name = value; }
        }

        /// <summary>
        /// Gets or sets the class.
        /// </summary>
        /// <value>The class.</value>
        public TClass Class
        {
            get { return m_class; }
            set { m_class = value; }
        }

        #endregion
    }
}
