/*
 * Packs images onto one page by keeping two lists: the images already placed and the free
 * rectangles still open, each rectangle tagged priority 1 or 2. A caller asks analyzeDI for a
 * corner where an image fits, then passes that location to insertDI. insertDI records the image,
 * cuts every free rectangle it meets into smaller pieces, drops empty pieces and removes any
 * rectangle lying inside another. The second constructor starts a page with a sliced image already
 * at the top-left corner. getRightMostImage, getBottomMostImage and getSlicedDistance measure gaps
 * around placed images, getSlicedDistance relative to that first image.
 */
using System;
using System.Collections;

namespace com.elmeren.printing
{
    internal class DistributorPage
    {
        /// <summary>
        /// Page height and width, in the same units as image sizes and rectangle corners; they
        /// bound the free rectangles and the gap searches.
        /// </summary>
        public int PGHT;
        public int PGWD;
        /// <summary>
        /// Placed images in insertion order; index 0 is the image the second constructor places,
        /// which getSlicedDistance treats as the main image.
        /// </summary>
        private ArrayList aDistributorImages;
        /// <summary>
        /// Free space as DistributorRectangle items; insertDI rewrites this list after each
        /// placement.
        /// </summary>
        private ArrayList aDistributorRectangles;

        public DistributorPage(int pHt, int pWd)
        {
            aDistributorImages = new ArrayList();
            aDistributorRectangles = new ArrayList();
            PGHT = pHt;
            PGWD = pWd;
            // The whole page starts as one free rectangle from (0,0) to (PGWD,PGHT), priority 1.
            var dRec = new DistributorRectangle(0, 0, PGWD, PGHT, 1);
            aDistributorRectangles.Add(dRec);
        }

        public DistributorPage(int pHt, int pWd, DistributorImage iSDI)
        {
            aDistributorImages = new ArrayList();
            aDistributorRectangles = new ArrayList();
            PGHT = pHt;
            PGWD = pWd;
            // The sliced image is fixed at the top-left corner without going through analyzeDI or
            // insertDI.
            iSDI.iX = 0;
            iSDI.iY = 0;
            aDistributorImages.Add(iSDI);

            // Free space to the right of the image, from its right edge to the far corner of the
            // page, spanning the full page height.
            aDistributorRectangles.Add(new DistributorRectangle(iSDI.iwd, 0, PGWD, PGHT, 1));
            // When the slice is as wide as the image, free space starts below the image's full
            // height; otherwise it starts at the slice's bottom-right corner, e.g. a slice 300
            // wide and 200 high opens a rectangle from (300,200).
            if (iSDI.iSliceWidth == iSDI.iwd)
            {
                aDistributorRectangles.Add(new DistributorRectangle(0, iSDI.iht, PGWD, PGHT, 1));
            }
            else
            {
                aDistributorRectangles.Add(new DistributorRectangle(iSDI.iSliceWidth, iSDI.iSliceHeight, PGWD, PGHT, 1));
            }
        }

        public int count()
        {
            return aDistributorImages.Count;
        }

        public ArrayList getDIs()
        {
            return aDistributorImages;
        }

        public ArrayList getDRs()
        {
            return aDistributorRectangles;
        }

        public DistributorImage getImageAt(int i)
        {
            return (DistributorImage) aDistributorImages[i];
        }

        /// <summary>
        /// Returns a corner where iDI fits, or null in three cases: it is sliced (iSliceHeight 0 or
        /// more), it fits no rectangle, or an exception occurs. Priority-2 rectangles are tried
        /// only when no priority-1 rectangle fits.
        /// </summary>
        public DistributorLocation analyzeDI(DistributorImage iDI)
        {
            try
            {
                DistributorLocation lDL = null;

                // Images built with the three-argument constructor carry slice height -1 and are
                // the only ones this method places.
                if (iDI.iSliceHeight >= 0)
                {
                    return lDL;
                }
                else
                {
                    DistributorRectangle iDR;
                    int i;
                    int v;

                    if (aDistributorRectangles.Count >= 1)
                    {
                        // Each fitting rectangle overwrites lDL, so the last fitting rectangle in
                        // list order wins, not the one with the best score.
                        for (i = 0; i < aDistributorRectangles.Count; i++)
                        {
                            iDR = (DistributorRectangle) aDistributorRectangles[i];
                            if (iDR.iPriority == 1)
                            {
                                if (iDI.iht <= iDR.getHeight() && iDI.iwd <= iDR.getWidth())
                                {
                                    // Score is the percent of the rectangle left over, in integer
                                    // math: a 200×100 rectangle (20000) holding a 100×50 image
                                    // (5000) gives 15000×100/20000 = 75. A zero-area rectangle
                                    // that a zero-size image fits divides by zero and ends in the
                                    // catch, returning null.
                                    lDL = new DistributorLocation(iDR.topLeftX, iDR.topLeftY,
                                                                  (iDR.getArea() - iDI.getArea()) * 100 / iDR.getArea());
                                }
                            }
                        }

                        // Priority-2 rectangles are the right or lower strips split off by the
                        // partition cases in insertDI; here they serve only as a fallback.
                        if (lDL == null)
                        {
                            for (v = 0; v < aDistributorRectangles.Count; v++)
                            {
                                iDR = (DistributorRectangle) aDistributorRectangles[v];
                                if (iDR.iPriority == 2)
                                {
                                    if (iDI.iht <= iDR.getHeight() && iDI.iwd <= iDR.getWidth())
                                    {
                                        lDL = new DistributorLocation(iDR.topLeftX, iDR.topLeftY,
                                                                      (iDR.getArea() - iDI.getArea())*100/iDR.getArea());
                                    }
                                }
                            }
                        }
                    }

                    return lDL;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Error in ccImageDistributor.analyzeDI(): " + e);
                return null;
            }
        }

        /// <summary>
        /// The location is normally one returned by analyzeDI; a null lDL throws on the first line
        /// and is only logged, leaving both lists unchanged.
        /// </summary>
        public void insertDI(DistributorImage iDI, DistributorLocation lDL)
        {
            /*	Insert a DistributorImage at the specified location			*/
            try
            {
                iDI.iX = lDL.x;
                iDI.iY = lDL.y;
                aDistributorImages.Add(iDI);

                ///			Modify DistributorRectangle list	

                DistributorRectangle iSDR, tSDR1, tSDR2;
                // The image spans x from corner1X to corner2X and y from corner1Y to corner2Y,
                // both ends counted as inside by the tests below. New pieces start one unit past
                // an edge (corner2X+1, corner2Y+1) or stop one before it (corner1X-1, corner1Y-1).
                int corner1X = iDI.iX,
                    corner2X = iDI.iX + iDI.iwd,
                    corner1Y = iDI.iY,
                    corner2Y = iDI.iY + iDI.iht;

                // Each free rectangle is tested against the cases in order and only the first
                // match applies; a rectangle matching none is kept as it is.
                for (int i = 0; i < aDistributorRectangles.Count; i++)
                {
                    iSDR = (DistributorRectangle) aDistributorRectangles[i];

                    ///Overlap Case - 1
                    if ((iSDR.topLeftX >= corner1X && iSDR.topLeftX <= corner2X && iSDR.topLeftY >= corner1Y &&
                         iSDR.topLeftY <= corner2Y))
                    {
                        // The rectangle's top-left corner lies inside the image: keep the part
                        // right of the image and the part below it, each running to the
                        // rectangle's bottom-right corner.
                        tSDR1 = new DistributorRectangle(corner2X+1, iSDR.topLeftY,
                                                         iSDR.bottomRightX, iSDR.bottomRightY, 1);
                        tSDR2 = new DistributorRectangle(iSDR.topLeftX, corner2Y+1,
                                                         iSDR.bottomRightX, iSDR.bottomRightY, 1);
                        // The rectangle is replaced in place, with tSDR1 at i and tSDR2 at i+1.
                        // The extra i++ plus the loop's own step moves past both, so the new
                        // pieces are not tested again against this image.
                        aDistributorRectangles.RemoveAt(i);
                        aDistributorRectangles.Insert(i, tSDR2);
                        aDistributorRectangles.Insert(i, tSDR1);
                        i++;
                    }

                        ///Overlap Case - 2
                    else if (iSDR.bottomRightX >= corner1X && iSDR.bottomRightX <= corner2X && iSDR.topLeftY >= corner1Y &&
                             iSDR.topLeftY <= corner2Y)
                    {
                        // The top-right corner (bottomRightX, topLeftY) lies inside the image:
                        // keep the part left of the image and the part below it.
                        tSDR1 = new DistributorRectangle(iSDR.topLeftX, iSDR.topLeftY,
                                                         corner1X-1, iSDR.bottomRightY, 1);
                        tSDR2 = new DistributorRectangle(iSDR.topLeftX, corner2Y+1,
                                                         iSDR.bottomRightX, iSDR.bottomRightY, 1);
                        aDistributorRectangles.RemoveAt(i);
                        aDistributorRectangles.Insert(i, tSDR2);
                        aDistributorRectangles.Insert(i, tSDR1);
                        i++;
                    }
                        ///Overlap Case - 3
                    else if ((iSDR.bottomRightX >= corner1X && iSDR.bottomRightX <= corner2X && iSDR.bottomRightY >= corner1Y &&
                              iSDR.bottomRightY <= corner2Y))
                    {
                        // The bottom-right corner lies inside the image: keep the part left of it
                        // and the part above it.
                        tSDR1 = new DistributorRectangle(iSDR.topLeftX, iSDR.topLeftY,
                                                         corner1X-1, iSDR.bottomRightY, 1);
                        tSDR2 = new DistributorRectangle(iSDR.topLeftX, iSDR.topLeftY,
                                                         iSDR.bottomRightX, corner1Y-1, 1);
                        aDistributorRectangles.RemoveAt(i);
                        aDistributorRectangles.Insert(i, tSDR2);
                        aDistributorRectangles.Insert(i, tSDR1);
                        i++;
                    }

                        ///Overlap Case - 4
                    else if (iSDR.topLeftX >= corner1X && iSDR.topLeftX <= corner2X && iSDR.bottomRightY >= corner1Y &&
                             iSDR.bottomRightY <= corner2Y)
                    {
                        // The bottom-left corner (topLeftX, bottomRightY) lies inside the image:
                        // keep the part right of it and the part above it.
                        tSDR1 = new DistributorRectangle(corner2X + 1, iSDR.topLeftY,
                                                         iSDR.bottomRightX, iSDR.bottomRightY, 1);
                        tSDR2 = new DistributorRectangle(iSDR.topLeftX, iSDR.topLeftY,
                                                         iSDR.bottomRightX, corner1Y-1, 1);
                        aDistributorRectangles.RemoveAt(i);
                        aDistributorRectangles.Insert(i, tSDR2);
                        aDistributorRectangles.Insert(i, tSDR1);
                        i++;
                    }

                        ///Partition Case - 1
                    else if (corner2X >= iSDR.topLeftX && corner2X <= iSDR.bottomRightX && corner1Y >= iSDR.topLeftY &&
                             corner2Y <= iSDR.bottomRightY)
                    {
                        // The image's right edge falls within the rectangle's width and its whole
                        // height within the rectangle's height. The strip above stays priority 1
                        // and the strip to the right becomes priority 2.
                        tSDR1 = new DistributorRectangle(iSDR.topLeftX, iSDR.topLeftY,
                                                         iSDR.bottomRightX, corner1Y-1, 1);
                        tSDR2 = new DistributorRectangle(corner2X+1, iSDR.topLeftY,
                                                         iSDR.bottomRightX, iSDR.bottomRightY, 2);
                        aDistributorRectangles.RemoveAt(i);
                        aDistributorRectangles.Insert(i, tSDR2);
                        aDistributorRectangles.Insert(i, tSDR1);
                        i++;
                    }

                        ///Partition Case - 2
                    else if (corner2Y >= iSDR.topLeftY && corner2Y <= iSDR.bottomRightY && corner1X >= iSDR.topLeftX &&
                             corner2X <= iSDR.bottomRightX)
                    {
                        // The image's bottom edge falls within the rectangle's height and its
                        // whole width within the rectangle's width. The strip to the left stays
                        // priority 1 and the strip below becomes priority 2.
                        tSDR1 = new DistributorRectangle(iSDR.topLeftX, iSDR.topLeftY,
                                                         corner1X-1, iSDR.bottomRightY, 1);
                        tSDR2 = new DistributorRectangle(iSDR.topLeftX, corner2Y+1,
                                                         iSDR.bottomRightX, iSDR.bottomRightY, 2);
                        aDistributorRectangles.RemoveAt(i);
                        aDistributorRectangles.Insert(i, tSDR2);
                        aDistributorRectangles.Insert(i, tSDR1);
                        i++;
                    }

                        ///Partition Case - 3
                    else if (corner2X >= iSDR.topLeftX && corner2X <= iSDR.bottomRightX && corner1Y == iSDR.topLeftY)
                    {
                        // The image's right edge lies within the rectangle's width and its top is
                        // level with the rectangle's top: the strips left and right of the image
                        // are kept, both priority 1.
                        tSDR1 = new DistributorRectangle(iSDR.topLeftX, iSDR.topLeftY,
                                                         corner1X-1, iSDR.bottomRightY, 1);
                        tSDR2 = new DistributorRectangle(corner2X+1, iSDR.topLeftY,
                                                         iSDR.bottomRightX, iSDR.bottomRightY, 1);
                        aDistributorRectangles.RemoveAt(i);
                        aDistributorRectangles.Insert(i, tSDR2);
                        aDistributorRectangles.Insert(i, tSDR1);
                        i++;
                    }

                        ///Boundary Touching
                    else if (corner1Y >= iSDR.topLeftY && corner1Y <= iSDR.bottomRightY && corner1X == iSDR.topLeftX)
                    {
                        // The image's top lies within the rectangle's height and its left edge is
                        // level with the rectangle's left: the strips above and below the image
                        // are kept.
                        tSDR1 = new DistributorRectangle(iSDR.topLeftX, iSDR.topLeftY,
                                                         iSDR.bottomRightX, corner1Y-1, 1);
                        tSDR2 = new DistributorRectangle(iSDR.topLeftX, corner2Y+1,
                                                         iSDR.bottomRightX, iSDR.bottomRightY, 1);
                        aDistributorRectangles.RemoveAt(i);
                        aDistributorRectangles.Insert(i, tSDR2);
                        aDistributorRectangles.Insert(i, tSDR1);
                        i++;
                    }
                }

                // Pieces can come out with zero or negative size. For example, on an 800-wide page
                // a right-hand strip for an image ending at x 800 starts at 801. Any rectangle
                // without positive width and height is dropped here.
                for (int i = 0; i < aDistributorRectangles.Count; i++)
                {
                    iSDR = (DistributorRectangle) aDistributorRectangles[i];
                    if (iSDR.topLeftX >= iSDR.bottomRightX || iSDR.topLeftY >= iSDR.bottomRightY)
                    {
                        aDistributorRectangles.RemoveAt(i);
                        // Stepping back rechecks the rectangle that shifted into slot i.
                        i--;
                    }
                }

                ///		Remove Redundancy

                for (int i = 0; i < aDistributorRectangles.Count; i++)
                {
                    // Every rectangle lying inside tSDR1 (edges may touch) is removed, so of two
                    // identical rectangles the one met first as tSDR1 survives.
                    tSDR1 = (DistributorRectangle) aDistributorRectangles[i];
                    for (int j = 0; j < aDistributorRectangles.Count; j++)
                    {
                        if (j != i)
                        {
                            iSDR = (DistributorRectangle) aDistributorRectangles[j];

                            if (iSDR.topLeftX >= tSDR1.topLeftX && iSDR.topLeftY >= tSDR1.topLeftY &&
                                iSDR.bottomRightX <= tSDR1.bottomRightX && iSDR.bottomRightY <= tSDR1.bottomRightY)
                            {
                                aDistributorRectangles.RemoveAt(j);
                                // Removing an earlier slot shifts tSDR1 down by one, so i follows
                                // it; j-- rechecks the rectangle that moved into slot j.
                                if (j < i) i--;
                                j--;
                            }
                        }
                    }
                }
            } /// try block end
            catch (Exception e)
            {
                // Any exception is logged and swallowed, so the lists keep whatever changes were
                // made before it.
                Console.WriteLine("Error in ccImageDistributor.insertDI(): " + e);
            }
        } /// End of insertDI function

        /// <summary>
        /// Finds the placed image whose right edge is largest while still below i1. Then, among
        /// images sharing its vertical span, it finds the nearest left edge beyond that edge.
        /// Returns [0] when no right edge lies between 0 and i1, [finalX, image] otherwise, and
        /// null on an exception.
        /// </summary>
        public ArrayList getRightMostImage(int i1)
        {
            /** 
                Checks whether image can be placed left to the forced image for sliced image placement. 
                If yes, returns the DistributorImage and the x-coordinate of the boundary
            **/

            try
            {
                DistributorImage tempDI = null;
                var bRet = new ArrayList();
                int currentX = 0;
                int finalX = PGWD;
                int tempInt1;
                DistributorImage tempDI1;
                int i;

                for (i = 0; i < aDistributorImages.Count; i++)
                {
                    tempDI1 = (DistributorImage) aDistributorImages[i];
                    tempInt1 = tempDI1.iX + tempDI1.iwd;
                    // Right edges at 0, or at or past i1, are skipped; on ties the first image
                    // found is kept.
                    if (tempInt1 < i1)
                    {
                        if (tempInt1 > currentX)
                        {
                            currentX = tempInt1;
                            tempDI = tempDI1;
                        }
                    }
                }
                if (currentX == 0)
                {
                    bRet.Add(0);
                    return bRet;
                }
                else
                {
                    int j;
                    for (j = 0; j < aDistributorImages.Count; j++)
                    {
                        tempDI1 = (DistributorImage) aDistributorImages[j];
                        tempInt1 = tempDI1.iX;
                        // Only images starting strictly right of currentX and overlapping tempDI
                        // vertically (touching ends count) can narrow finalX, which defaults to
                        // the page width. Example: image A at x 0 width 300, B at x 500 on the
                        // same rows, and i1 400 give currentX 300 and finalX 500, so the result is
                        // [500, A].
                        if (tempInt1 > currentX)
                        {
                            if ((tempDI1.iY >= tempDI.iY && tempDI1.iY <= tempDI.iY + tempDI.iht) ||
                                (tempDI.iY >= tempDI1.iY && tempDI.iY <= tempDI1.iY + tempDI1.iht))
                            {
                                if (tempDI1.iX < finalX)
                                {
                                    finalX = tempDI1.iX;
                                }
                            }
                        }
                    }
                    bRet.Add(finalX);
                    bRet.Add(tempDI);
                    return bRet;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Error in ccImageDistributor.getRightMostImage(): " + e);
                return null;
            }
        } /// End of the getRightMostImage Function

        /// <summary>
        /// The vertical twin of getRightMostImage: finds the image whose bottom edge is largest but
        /// below i1, then the nearest top edge below it among images sharing its horizontal span,
        /// defaulting to PGHT. Returns [0], [finalY, image] or null in the same cases.
        /// </summary>
        public ArrayList getBottomMostImage(DistributorImage iDI, int i1)
        {
            /** 
                Checks whether image can be placed above to the forced image for sliced image placement. 
            **/

            try
            {
                var bRet = new ArrayList();
                int currentY = 0;
                int finalY = PGHT;
                int tempInt1;
                DistributorImage tempDI1;
                int i;

                for (i = 0; i < aDistributorImages.Count; i++)
                {
                    tempDI1 = (DistributorImage) aDistributorImages[i];
                    tempInt1 = tempDI1.iY + tempDI1.iht;
                    if (tempInt1 < i1)
                    {
                        if (tempInt1 > currentY)
                        {
                            currentY = tempInt1;
                            // The iDI argument is overwritten here before any read, so the value
                            // passed in never affects the result.
                            iDI = tempDI1;
                        }
                    }
                }
                if (currentY == 0)
                {
                    bRet.Add(0);
                    return bRet;
                }
                else
                {
                    int j;
                    for (j = 0; j < aDistributorImages.Count; j++)
                    {
                        tempDI1 = (DistributorImage) aDistributorImages[j];
                        tempInt1 = tempDI1.iY;
                        if (tempInt1 > currentY)
                        {
                            if ((tempDI1.iX >= iDI.iX && tempDI1.iX <= iDI.iX + iDI.iwd) ||
                                (iDI.iX >= tempDI1.iX && iDI.iX <= tempDI1.iX + tempDI1.iwd))
                            {
                                if (tempDI1.iY < finalY)
                                {
                                    finalY = tempDI1.iY;
                                }
                            }
                        }
                    }
                    bRet.Add(finalY);
                    bRet.Add(iDI);
                    return bRet;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Error in ccImageDistributor.getBottomMostImage(): " + e);
                return null;
            }
        } /// End of the getBottomMostImage Function

        /// <summary>
        /// Measures from the first placed image (index 0) to the nearest left edge among later
        /// images whose top lies no lower than that image's bottom, and returns half that gap. The
        /// gap is taken from the image's full right edge unless the neighbour starts below the
        /// slice height; then it is taken from the slice's right edge.
        /// </summary>
        public int getSlicedDistance()
        {
            /** 
                Computes the distance to be moved in the case that the sliced image 
                can be placed right along side with the forced image.
            **/

            try
            {
                int finalVal = PGWD;
                int tempInt;
                DistributorImage tempDI1, tempDI2 = null;
                // With no placed images this indexing throws and the catch returns 0.
                DistributorImage mainDI = (DistributorImage) aDistributorImages[0];

                for (int i = 1; i < aDistributorImages.Count; i++)
                {
                    tempDI1 = (DistributorImage) aDistributorImages[i];
                    if (tempDI1.iY <= mainDI.iY + mainDI.iht)
                    {
                        tempInt = tempDI1.iX;
                        // The comparison is strict, so an image at exactly x PGWD cannot be
                        // chosen, and tempDI2 is set whenever finalVal is below PGWD.
                        if (tempInt < finalVal)
                        {
                            finalVal = tempInt;
                            tempDI2 = tempDI1;
                        }
                    }
                }

                // No neighbour: half the space between the image and the page edge, e.g. page 800
                // with the image at 0, width 500, gives (800-0-500)/2 = 150.
                if (finalVal == PGWD)
                {
                    return (finalVal - mainDI.iX - mainDI.iwd) / 2;
                }
                else if (tempDI2.iY <= mainDI.iY + mainDI.iSliceHeight)
                {
                    // A neighbour starting within the slice's height is measured from the full
                    // image width. Otherwise it is measured from the slice width: a neighbour at
                    // 700 with slice width 300 gives (700-0-300)/2 = 200.
                    return (finalVal - mainDI.iX - mainDI.iwd) / 2;
                }
                else return (finalVal - mainDI.iX - mainDI.iSliceWidth) / 2;
            }
            catch (Exception e)
            {
                Console.WriteLine("Error in ccImageDistributor.getSlicedDistance(): " + e);
                return 0;
            }
        }
    }
}
