// Stand-in for the native Neat.BusinessCard.C.dll: re-zoning rebuilds the card text from the
// character boxes alone (lines from the boxes' positions, spaces from the gaps between them) and
// hands the boxes back in reading order.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using PriteNia.Common;
using Neat.Engines.Common;

namespace Neat.BusinessCard.C
{
    public class BusinessCardExports : NeatExports
    {
        public static NeatInteropWrapper.NeatInteropError ncCreateWorkflowProcessor(out IntPtr pObject)
        {
            pObject = NewHandle();
            return NeatInteropWrapper.NeatInteropError.None;
        }

        public static NeatInteropWrapper.NeatInteropError ncDisposeWorkflowProcessor(out IntPtr pObject)
        {
            pObject = IntPtr.Zero;
            return NeatInteropWrapper.NeatInteropError.None;
        }

        /// <summary>
        /// inBoxes holds six ints per character: type, left, top, right, bottom, code.
        /// </summary>
        public static NeatInteropWrapper.NeatInteropError ncBuildFormattedText(byte[] inImgBuffer, int inImgBufferLength, int[] inBoxes, int inBoxNo,
            ref IntPtr outBoxes, ref int outBoxesNo, ref IntPtr outText)
        {
            if (inBoxes == null || inBoxes.Length < inBoxNo * 6)
                return Fail(NeatInteropWrapper.NeatInteropError.Parameter, "The character boxes do not match their count.", "inBoxes");

            var characters = new List<TextBox>();
            var types = new Dictionary<TextBox, int>();
            for (int i = 0; i < inBoxNo; i++)
            {
                int o = i * 6;
                var box = new TextBox(((char)inBoxes[o + 5]).ToString(), Rectangle.FromLTRB(inBoxes[o + 1], inBoxes[o + 2], inBoxes[o + 3], inBoxes[o + 4]));
                types[box] = inBoxes[o];
                characters.Add(box);
            }

            var text = new StringBuilder();
            var boxes = new List<int>();
            foreach (List<TextBox> line in BuildLines(characters))
            {
                if (text.Length > 0)
                    text.Append("\r\n");
                text.Append(LineText(line, 0.3));
                foreach (TextBox box in line)
                    boxes.AddRange(new[] { types[box], box.Bounds.Left, box.Bounds.Top, box.Bounds.Right, box.Bounds.Bottom, box.Text[0] });
            }

            outBoxes = ToNative(boxes.ToArray());
            outBoxesNo = boxes.Count / 6;
            outText = ToNative(text.ToString());
            return NeatInteropWrapper.NeatInteropError.None;
        }
    }
}
