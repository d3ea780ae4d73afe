using System;
using System.Drawing;

namespace MiraTro.Components.Controls.Imaging
{
    /// <summary>
    /// A thumbnail made for the filmstrip, with the id of the image it was made from.
    /// </summary>
    public class FilmstripImage
    {
        public FilmstripImage(Guid id, Image image)
        {
            Id = id;
            Image = image;
        }

        public Guid Id { get; private set; }

        public Image Image { get; set; }
    }
}
