/*
 * Chains a parent and child neat command. The byte-returning Execute hands the image's ImageData
 * to an Execute overload taking that data, while the ref form runs both commands in turn on one
 * shared image reference.
 */
namespace PriteNia.Imaging.Neat
{
    public class NeatImageCommandPair<TParent, TChild> : ImageCommandPair<TParent, TChild>, INeatImageCommandPair<TParent, TChild>
        where TParent : INeatImageCommand
        where TChild : INeatImageCommand
    {
        public NeatImageCommandPair(TParent parent, TChild child) : base(parent, child){}

        public byte[] Execute(INeatImage image)
        {
            return Execute(image.ImageData);
        }

        public void Execute(ref INeatImage image)
        {
            // Parent runs first, so the child sees the image as the parent left it, even a
            // replaced object.
            ParentCommand.Execute(ref image);
            ChildCommand.Execute(ref image);
        }
    }
}
