/*
 * Holds a classification outcome: the name and document type kept by the base class, plus a
 * settable confidence. The parameterless constructor gives an empty name, ND_Invalid and zero
 * confidence until the native call fills them in.
 */
namespace PriteNia.Classification.Neat.AutoDocument
{
    using global::PriteNia.Common;

    public class NeatAutoDocumentClassifierResult : ClassifierResult<NeatDocumentType>, INeatAutoDocumentClassifierResult
    {
        private float m_confidence;

        public NeatAutoDocumentClassifierResult()
                : this(string.Empty, NeatDocumentType.ND_Invalid, 0.0f)
        {
        }

        public NeatAutoDocumentClassifierResult(string name, NeatDocumentType value, float confidence)
                : base(name, value)
        {
            this.m_confidence = confidence;
        }

        public float Confidence
        {
            get { return this.m_confidence; }
            set { this.m_confidence = value; }
        }
    }

    public interface INeatAutoDocumentClassifierResult : IClassifierResult<NeatDocumentType>
    {
        float Confidence { get; set; }
    }

}
