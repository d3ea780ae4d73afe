/*
 * Abstract command offering two Execute forms on a neat image: one returns bytes, the other may
 * replace the caller's image through a ref parameter.
 */
using System.Drawing.Imaging;

namespace PriteNia.Imaging.Neat
{
    public abstract class NeatImageCommand : ImageCommand, INeatImageCommand
    {
        public abstract byte[] Execute(INeatImage image);
        public abstract void Execute(ref INeatImage image);
    }
}
