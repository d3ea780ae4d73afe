using System.Collections.Generic;

namespace PriteNia.DocumentConverter
{
    /// <summary>
    /// The pages of a document, in order.
    /// </summary>
    public interface IDocumentPageCollection<TPage> : ICollection<TPage>
        where TPage : IDocumentPage
    {
    }
}
