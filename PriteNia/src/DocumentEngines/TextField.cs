using System;

namespace PriteNia.DocumentEngines
{
    /// <summary>
    /// Implementation of ITextField
    /// </summary>
    public class TextField : ITextField
    {
        /// <summary>
        /// Confidence defaults to 0.0 and text to empty when the parameterless constructor is used.
        /// </summary>
        private string m_text;
        private float m_confidence;

        /// <summary>
        /// Initializes a new instance of the <see cref="TextField"/> class.
        /// </summary>
        public TextField() : 
            this(string.Empty, 0.0f)
        {
            // Empty
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TextField"/> class.
        /// </summary>
        /// <param name="text">The text.</param>
        /// <param name="confidence">The confidence.</param>
        public TextField(string text, float confidence)
        {
            // Goes through the property setters so the [0, 1] range check also applies at
            // construction.
            Text = text;
            Confidence = confidence;
        }

        /// <summary>
        /// Gets or sets the text.
        /// </summary>
        /// <value>The text.</value>
        public string Text
        {
            get { return m_text; }
            set { m_text = value; }
        }

        /// <summary>
        /// Gets or sets the confidence.
        /// </summary>
        /// <value>The confidence.</value>
        public float Confidence
        {
            get { return m_confidence; }
            set
            {
                // Both ends are inclusive: 0 and 1 are accepted, 1.0001 or -0.1 throw. NaN fails
                // both comparisons and so is accepted.
                if (value > 1.0f || value < 0.0)
                    throw new ArgumentOutOfRangeException("The confidence value must be in the range [0, 1].");

                m_confidence = value;
            }
        }

    }
}
