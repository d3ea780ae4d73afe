/*
 * Chains two image commands so the parent's output becomes the child's input, in both a returning
 * form and an in-place form.
 */
using System;

namespace PriteNia.Imaging
{
    public class ImageCommandPair<TParent, TChild> : ImageCommand, IImageCommandPair<TParent, TChild>
        where TParent : IImageCommand
        where TChild : IImageCommand
    {
        private readonly TParent m_parent;
        private readonly TChild m_child;

        public ImageCommandPair(TParent parent, TChild child)
        {
            // Casting to object lets the null check compile for any TParent; a boxed value-type
            // command is never null, so it passes.
            if ((object)parent == null)
            {
                throw new ArgumentNullException("parent");
            }

            if ((object)child == null)
            {
                throw new ArgumentNullException("child");
            }

            m_parent = parent;
            m_child = child;
        }

        public TParent ParentCommand
        {
            get { return m_parent; }
        }

        public TChild ChildCommand
        {
            get { return m_child; }
        }

        public override byte[] Execute(byte[] image)
        {
            // The child receives the array the parent returned, not the original input.
            return ChildCommand.Execute(ParentCommand.Execute(image));
        }

        public override void Execute(ref byte[] image)
        {
            // Both steps share the caller's variable, so either command may replace the reference
            // and the child sees whatever the parent left there.
            ParentCommand.Execute(ref image);
            ChildCommand.Execute(ref image);
        }
    }
}
