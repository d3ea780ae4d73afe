/*
 * Image bytes that can be replaced, paired with a read-only Guid.
 */
using System;

namespace MiraTro.Components.Imaging
{
	public interface IImageToProcess
	{
		Guid Id { get; }

		Byte[] ImageData { get; set; }
	}
}
