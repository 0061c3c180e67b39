/*
 * Represents a binary region as per-row lists of horizontal pixel runs, built by thresholding a
 * ZalratoMemory image, and supports widening and narrowing of runs across columns and rows,
 * connected-group labeling, template matching and drawing. ZalratoRegion owns an array of
 * ZalratoRegionSegmentList, one per row, and each list holds ZalratoRegionSegment runs with an
 * inclusive start and end x, a row y and a label. Expand, Shrink, ShrinkVer and ExpandVer first
 * take a deep copy with CopyValue, so they can read runs as they were while editing the live ones.
 * Edits mostly reset or merge runs in place and drop them later with DeleteNullSegment or
 * DeleteMultiSegment, so the order of those cleanup calls matters. Labeling groups runs that
 * overlap on adjacent rows into ZalratoProb objects kept in the region's prob list.
 */
using System;

namespace JaldaLor
{
    public class ZalratoRegion
    {
        /// <summary>
        /// Number of rows; the row loops below use this count, so it must match the length of
        /// m_pList.
        /// </summary>
        private int m_SizeY;
        private int m_SizeX;
        /// <summary>
        /// Left x of the region; Offset adds to it, and OffsetZero shifts the runs by its negative
        /// and resets it to 0.
        /// </summary>
        private int m_Xs;
        /// <summary>
        /// Set by the whole-image Create and copied by CopyValue; the rect-based Create leaves it
        /// as it was.
        /// </summary>
        private byte m_Threshold;
        private ZalratoRegionSegmentList[] m_pList;
        private bool m_First = true;
        /// <summary>
        /// Filled by Labeling with one ZalratoProb per connected group; CopyValue does not copy it.
        /// </summary>
        private ZalratoProbList m_ProbList = new ZalratoProbList();

        public ZalratoRegion()
        {
            Init();
        }

        private void Init()
        {
            m_pList = null;
            m_SizeX = 0;
            m_SizeY = 0;
            m_Xs = 0;
            m_First = true;
            m_Threshold = 0;
        }

        /// <summary>
        /// Deep copy of size, origin, threshold and runs. Rows are rebuilt through Create(int), so
        /// this region's old lists are replaced. Segment CopyValue copies only Y, Xs and Xe, so
        /// labels are not carried over, and the prob list is left as it was.
        /// </summary>
        public void CopyValue(ZalratoRegion other)
        {
            m_SizeY = other.m_SizeY;
            m_SizeX = other.m_SizeX;
            m_Xs = other.m_Xs;

            // Create sets m_SizeY again and supplies empty rows for the loop below to fill.
            Create(m_SizeY);
            for (int i = 0; i < m_SizeY; i++)
            {
                // Each run is copied, so edits to this region stay off the other.
                for (int k = 0; k < other.m_pList[i].GetCount(); k++)
                {
                    m_pList[i].AddTail().CopyValue(other.m_pList[i].GetAt(k));
                }
            }
            m_Threshold = other.m_Threshold;
        }

        public ZalratoProbList GetProbListPtr()
        {
            return m_ProbList;
        }

        public long GetProbCount()
        {
            return m_ProbList.GetCount();
        }

        public int GetSizeX()
        {
            return m_SizeX;
        }

        public int GetSizeY()
        {
            return m_SizeY;
        }

        /// <summary>
        /// Top is always 0 and bottom is the row count, so the rectangle spans every row even when
        /// only some rows hold runs; left 10 with width 50 gives right 60.
        /// </summary>
        public ZalratoRect GetRect()
        {
            return new ZalratoRect() { left = m_Xs, right = m_Xs + m_SizeX, top = 0, bottom = m_SizeY };
        }

        /// <summary>
        /// Shifts every run left by m_Xs so x values become relative to the region's left edge;
        /// SearchMatch calls this on the template before comparing centres.
        /// </summary>
        public void OffsetZero()
        {
            for (int i = 0; i < m_SizeY; i++)
            {
                m_pList[i].Offset((-1) * m_Xs, 0);
            }
            m_Xs = 0;
        }

        /// <summary>
        /// offy is added to each run's stored Y, but runs stay in the same row list, so afterwards
        /// the row index and Y differ unless offy is 0.
        /// </summary>
        public void Offset(int offx, int offy)
        {
            for (int i = 0; i < m_SizeY; i++)
            {
                m_pList[i].Offset(offx, offy);
            }
            m_Xs += offx;
        }

        public void ClearLabelNo()
        {
            for (int i = 0; i < m_SizeY; i++)
            {
                m_pList[i].ClearLabelNo();
            }
        }

        /// <summary>
        /// y must lie in 0..m_SizeY-1; the array index throws otherwise.
        /// </summary>
        public ZalratoRegionSegmentList GetListPtr(int y)
        {
            return m_pList[y];
        }

        /// <summary>
        /// Replaces all rows with size new empty lists and sets m_SizeY; m_SizeX and m_Xs are left
        /// for the caller to set.
        /// </summary>
        public void Create(int size)
        {
            if (m_pList != null)
            {
                m_pList = null;
            }
            m_pList = new ZalratoRegionSegmentList[size];
            for (int i = 0; i < size; i++)
            {
                m_pList[i] = new ZalratoRegionSegmentList();
            }
            m_SizeY = size;
        }

        /// <summary>
        /// Builds runs from the whole image, where a run is a stretch of pixels strictly above
        /// threshold. With threshold 100 and a row 50, 120, 130, 90, the run opens at x 1 and
        /// closes when 90 is read at x 3, giving Xs 1 and Xe 2. Xs and Xe are image columns counted
        /// from 0.
        /// </summary>
        public unsafe void Create(ZalratoMemory pMemory, byte threshold)
        {
            m_Threshold = threshold;
            if (m_pList != null)
            {
                m_pList = null;
            }
            m_Xs = 0;
            m_SizeX = pMemory.GetSizeX();
            Create(pMemory.GetSizeY());

            // The pixel pointers are only read between LockMemory and UnlockMemory.
            pMemory.LockMemory();

            for (int j = 0; j < pMemory.GetSizeY(); j++)
            {
                // p starts at column 0 of row j and advances one byte per column.
                byte* p = pMemory.GetMemoryPtr(0, j);

                ZalratoRegionSegmentList pList = this.GetListPtr(j);

                // bFlag is true while inside a run; xs keeps the column where that run began.
                bool bFlag = false;

                int xs = 0;

                for (int i = 0; i < pMemory.GetSizeX(); i++)
                {
                    if (!bFlag && *p > threshold)
                    { // start
                        bFlag = true;
                        xs = i;
                    }
                    else if (bFlag)
                    {
                        // A run closes at the first pixel at or below threshold, or at the last
                        // column; in both cases Xe is set to the column before i.
                        if (*p <= threshold || i == (pMemory.GetSizeX() - 1))
                        { // end
                            // AddTail creates the segment inside the row list, and its Y is taken
                            // from the row index j.
                            ZalratoRegionSegment segment = pList.AddTail();
                            segment.SetXs(xs);
                            segment.SetXe(i - 1);
                            segment.SetY(j);
                            bFlag = false;
                        }
                    }

                    p++;
                }
            }

            pMemory.UnlockMemory();
        }

        /// <summary>
        /// Like the whole-image Create, but only rect is scanned, and a pixel belongs to a run when
        /// threshold &lt;= value &lt;= threshold2, both ends inclusive. The default threshold2 of
        /// 255 sets no upper bound for a byte. Rows are allocated for the full image height, so
        /// rows outside rect stay empty, and run x values are image columns, not offsets from
        /// rect.left.
        /// </summary>
        public unsafe void Create(ZalratoMemory pMemory, ZalratoRect rect, byte threshold, byte threshold2 = 255)
        {
            if (m_pList != null)
            {
                m_pList = null;
            }
            // GetRect will then report left = rect.left and width rect.Width(), with top 0 and
            // bottom at the full image height.
            m_Xs = rect.left;
            m_SizeX = rect.Width();
            Create(pMemory.GetSizeY());
            pMemory.LockMemory();
            for (int j = rect.top; j < rect.bottom; j++)
            {
                byte* p = pMemory.GetMemoryPtr(rect.left, j);

                ZalratoRegionSegmentList pList = this.GetListPtr(j);

                bool bFlag = false;

                int xs = 0;

                for (int i = rect.left; i < rect.right; i++)
                {
                    // With threshold 50 and threshold2 200, the values 50 and 200 are inside,
                    // while 49 and 201 are outside.
                    bool wthFlag = (threshold <= *p) && !(*p > threshold2);

                    if (!bFlag && wthFlag != false)
                    { // start
                        bFlag = true;
                        xs = i;
                    }
                    else if (bFlag)
                    {
                        if (wthFlag == false || i == (rect.right - 1))
                        { // end
                            // Here the segment is built first and then handed to the list through
                            // AddTail(segment).
                            ZalratoRegionSegment segment = new ZalratoRegionSegment();
                            segment.SetXs(xs);
                            segment.SetXe(i - 1);
                            segment.SetY(j);
                            pList.AddTail(segment);
                            bFlag = false;
                        }
                    }
                    p++;
                }
            }

            pMemory.UnlockMemory();
        }

        /// <summary>
        /// Narrows every run by num on each side and drops the runs IsNull then reports, meaning
        /// width 1 or less: a run 10..14 with num 2 becomes 12..12 and is removed.
        /// </summary>
        public void ShrinkHor(int num)
        {
            for (int j = 0; j < m_SizeY; j++)
            {
                ZalratoRegionSegmentList pList = this.GetListPtr(j);
                for (int i = 0; i < pList.GetCount(); i++)
                {
                    ZalratoRegionSegment p = pList.GetAt(i);
                    if (p != null)
                    {
                        p.ShrinkHor(num);
                    }
                }
                pList.DeleteNullSegment();
            }
        }

        /// <summary>
        /// Widens every run by num on each side and merges runs that now overlap.
        /// DeleteMultiSegment resets the absorbed runs to 0..0, and they stay in the row until a
        /// later DeleteNullSegment.
        /// </summary>
        public void ExpandHor(int num)
        {
            for (int j = 0; j < m_SizeY; j++)
            {
                ZalratoRegionSegmentList pList = this.GetListPtr(j);
                for (int i = 0; i < pList.GetCount(); i++)
                {
                    ZalratoRegionSegment p = pList.GetAt(i);
                    if (p != null)
                    {
                        p.ExpandHor(num);
                    }
                }
                pList.DeleteMultiSegment();
            }
        }

        /// <summary>
        /// Grows the region in x and y. Each run on rows 1..m_SizeY-2 is widened by num, and the
        /// widened span is added to the rows above and below. rgOthr supplies only each row's
        /// original run count. Because new spans are appended, the first count runs of row j are
        /// still its own runs even after row j-1 added spans to it, so GetAt(i) never picks up a
        /// copied span.
        /// </summary>
        public void Expand(int num)
        {
            ZalratoRegion rgOthr = new ZalratoRegion();
            rgOthr.CopyValue(this);

            int j = 0;

            for (j = 1; j < m_SizeY - 1; j++)
            {
                ZalratoRegionSegmentList pPrev = this.GetListPtr(j - 1);
                ZalratoRegionSegmentList pList = rgOthr.GetListPtr(j);
                ZalratoRegionSegmentList pNext = this.GetListPtr(j + 1);

                ZalratoRegionSegmentList pTgtList = m_pList[j];

                for (int i = 0; i < pList.GetCount(); i++)
                {
                    ZalratoRegionSegment pSeg = pTgtList.GetAt(i);
                    pSeg.ExpandHor(num);
                    // Add skips a span only when one run of the neighbour row already covers both
                    // of its ends; other overlaps are merged in the cleanup loop below.
                    pPrev.Add(pSeg.GetXs(), pSeg.GetXe(), j - 1);
                    pNext.Add(pSeg.GetXs(), pSeg.GetXe(), j + 1);
                }
            }

            // The first null pass drops empty runs, the merge resets absorbed runs to 0..0, and
            // the second null pass removes those. Rows 0 and m_SizeY-1 receive spans but are not
            // merged here.
            for (j = 1; j < m_SizeY - 1; j++)
            {
                ZalratoRegionSegmentList pList = this.GetListPtr(j);
                pList.DeleteNullSegment();
                pList.DeleteMultiSegment();
                pList.DeleteNullSegment();
            }
        }

        /// <summary>
        /// Narrows runs in x by num and keeps, on rows 1..m_SizeY-2, only the columns where the
        /// rows above and below also hold data. Checks read rgOthr, a copy taken before any change,
        /// while results go to this region. For each original run, the surviving pieces are
        /// appended to the row, and the original run is reset by Init so the final
        /// DeleteNullSegment removes it.
        /// </summary>
        public void Shrink(int num)
        {
            ZalratoRegion rgOthr = new ZalratoRegion();
            rgOthr.CopyValue(this);

            int j = 0;

            for (j = 1; j < m_SizeY - 1; j++)
            {
                ZalratoRegionSegmentList pPrev = rgOthr.GetListPtr(j - 1);
                ZalratoRegionSegmentList pList = rgOthr.GetListPtr(j);
                ZalratoRegionSegmentList pNext = rgOthr.GetListPtr(j + 1);

                ZalratoRegionSegmentList pTgtList = this.GetListPtr(j);
                for (int i = 0; i < pList.GetCount(); i++)
                {

                    ZalratoRegionSegment pSeg = pList.GetAt(i);
                    ZalratoRegionSegment pTgt = pTgtList.GetAt(i);
                    pTgt.ShrinkHor(num);
                    // The copy's run is narrowed in place as well, so when row j+1 is processed
                    // its row above in rgOthr already holds narrowed runs, while its row below
                    // does not yet.
                    pSeg.ShrinkHor(num);
                    bool bNull = false;
                    ZalratoRegionSegment pNewSeg = null;
                    // When the copy has no runs directly above or below, every run on this row is
                    // dropped.
                    if (pPrev.GetCount() == 0 || pNext.GetCount() == 0)
                    {
                        pTgtList.DeleteAll();
                    }
                    else
                    {
                        // Example: copy run 10..20, with the row above covering 12..25 and the row
                        // below covering 8..18, gives one new run 12..18. It opens at x 12, where
                        // both neighbours hold data, and closes at x 19, where the row below has
                        // none.
                        for (int x = pSeg.GetXs(); x <= pSeg.GetXe(); x++)
                        {
                            bool bPrevIn = pPrev.IsData(x);
                            bool bNextIn = pNext.IsData(x);
                            if (!bNull && (bPrevIn != false && bNextIn != false))
                            { // start
                                bNull = true;
                                pNewSeg = new ZalratoRegionSegment();
                                pNewSeg.SetY(pSeg.GetY());
                                pNewSeg.SetXs(x);
                            }
                            else if (bNull)
                            {
                                if (bPrevIn == false || bNextIn == false)
                                { // end
                                    pNewSeg.SetXe(x - 1);
                                    pTgtList.AddTail(pNewSeg);
                                    bNull = false;
                                    continue;
                                }

                                // A piece still open at the run's last column closes there with Xe
                                // = x.
                                if (x == pSeg.GetXe())
                                { // end
                                    pNewSeg.SetXe(x);
                                    pTgtList.AddTail(pNewSeg);
                                    bNull = false;
                                }
                            }
                        }
                        // Resetting the original run to 0..0 makes IsNull true for it. The new
                        // pieces sit after index count-1, so later values of i still address
                        // original runs.
                        pTgt.Init();
                    }
                }
                pTgtList.DeleteNullSegment();
            }
        }

        /// <summary>
        /// Clips each run to the runs of its neighbouring row, first from top to bottom and then
        /// from bottom to top, and finally writes the result back with CopyValue. The runs of
        /// rgOthr are edited, while the neighbours are read from this region, which stays unchanged
        /// until the final copy. The bottom-up pass works on the output of the top-down pass.
        /// </summary>
        public void ShrinkVer(int num)
        {
            ZalratoRegion rgOthr = new ZalratoRegion();
            rgOthr.CopyValue(this);

            int j = 0;

            {
                // Each row is clipped to the source's row above it, starting with row 0.
                ZalratoRegionSegmentList pPrev = this.GetListPtr(0);
                for (j = 1; j < m_SizeY; j++)
                {
                    ZalratoRegionSegmentList pList = rgOthr.GetListPtr(j);
                    ZalratoRegionSegmentList pTgtList = pList;
                    {
                        // With no runs on the row above, every run on this row is removed.
                        if (pPrev.GetCount() == 0)
                        {
                            if (pList.GetCount() > 0)
                            {
                                pList.DeleteAll();
                            }
                        }
                        else
                        {
                            for (int i = 0; i < pList.GetCount(); i++)
                            {
                                ZalratoRegionSegment pSrcRun = pList.GetAt(i);

                                for (int k = 0; k < pPrev.GetCount(); k++)
                                {
                                    ZalratoRegionSegment pPrvRun = pPrev.GetAt(k);

                                    // Here IsIn asks whether the source run contains the neighbour
                                    // run. If it does, the source is cut to the neighbour's span,
                                    // so 5..30 over a neighbour 10..20 becomes 10..20.
                                    if (pSrcRun.IsIn(pPrvRun))
                                    {
                                        pSrcRun.SetXs(pPrvRun.GetXs());
                                        pSrcRun.SetXe(pPrvRun.GetXe());
                                    }
                                    else
                                    if (pSrcRun.IsTotch(pPrvRun))
                                    {
                                        // Partial overlap: when the neighbour holds the run's
                                        // start, the run's end is pulled in; when it holds the
                                        // run's end, the run's start is pushed in. For example,
                                        // 5..20 against a neighbour 10..30 becomes 10..20. A run
                                        // touching no neighbour run is left unchanged, and with
                                        // several neighbour runs the clips apply one after
                                        // another.
                                        if (pPrvRun.IsIn(pSrcRun.GetXs()))
                                        {
                                            if (pPrvRun.GetXe() < pSrcRun.GetXe())
                                            {
                                                pSrcRun.SetXe(pPrvRun.GetXe());
                                            }
                                        }
                                        else if (pPrvRun.IsIn(pSrcRun.GetXe()))
                                        {
                                            if (pSrcRun.GetXs() < pPrvRun.GetXs())
                                            {
                                                pSrcRun.SetXs(pPrvRun.GetXs());
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        // The next row is compared against this row as it was in the source, so a
                        // row emptied here does not empty the rows below it.
                        pPrev = this.GetListPtr(j);
                    }

                    // Runs clipped down to Xs >= Xe are removed.
                    pList.DeleteNullSegment();
                }

                // Runs from the bottom row upward, comparing each row with the source's row below
                // it; the bottom row starts as its own neighbour.
                ZalratoRegionSegmentList pNext = this.GetListPtr(m_SizeY - 1);
                // Neither pass edits row 0 of the copy, so that row comes back unchanged.
                for (j = m_SizeY - 1; j > 0; j--)
                {
                    ZalratoRegionSegmentList pList = rgOthr.GetListPtr(j);
                    ZalratoRegionSegmentList pTgtList = pList;

                    // An empty neighbour row below clears the whole row.
                    if (pNext.GetCount() == 0)
                    {
                        pList.DeleteAll();
                    }
                    else
                    {
                        for (int i = 0; i < pList.GetCount(); i++)
                        {
                            ZalratoRegionSegment pSrcRun = pList.GetAt(i);

                            for (int k = 0; k < pNext.GetCount(); k++)
                            {
                                ZalratoRegionSegment pPrvRun = pNext.GetAt(k);

                                if (pSrcRun.IsIn(pPrvRun))
                                {
                                    pSrcRun.SetXs(pPrvRun.GetXs());
                                    pSrcRun.SetXe(pPrvRun.GetXe());
                                }
                                else if (pSrcRun.IsTotch(pPrvRun))
                                {
                                    if (pPrvRun.IsIn(pSrcRun.GetXs()))
                                    {
                                        if (pPrvRun.GetXe() < pSrcRun.GetXe())
                                        {
                                            pSrcRun.SetXe(pPrvRun.GetXe());
                                        }
                                    }
                                    else if (pPrvRun.IsIn(pSrcRun.GetXe()))
                                    {
                                        if (pSrcRun.GetXs() < pPrvRun.GetXs())
                                        {
                                            pSrcRun.SetXs(pPrvRun.GetXs());
                                        }
                                    }
                                }

                            }
                        }
                    }
                    // As in the first pass, the neighbour for the next row up comes from this
                    // region, not from the clipped copy.
                    pNext = this.GetListPtr(j);
                    pList.DeleteNullSegment();
                }
            }

            // Replaces the runs with the clipped copy; labels are not carried over, and the prob
            // list is kept.
            CopyValue(rgOthr);
        }

        /// <summary>
        /// Copies every run on rows 1..m_SizeY-2 one row up and one row down with the same x span,
        /// then merges overlapping runs. Runs are read from rgOthr, so the copies appended to this
        /// region for earlier rows are not spread again.
        /// </summary>
        public void ExpandVer(int num)
        {
            ZalratoRegion rgOthr = new ZalratoRegion();
            rgOthr.CopyValue(this);

            int j = 0;

            for (j = 1; j < m_SizeY - 1; j++)
            {
                ZalratoRegionSegmentList pPrev = this.GetListPtr(j - 1);
                ZalratoRegionSegmentList pList = rgOthr.GetListPtr(j);
                ZalratoRegionSegmentList pNext = this.GetListPtr(j + 1);

                ZalratoRegionSegmentList pTgtList = this.GetListPtr(j);

                for (int i = 0; i < pList.GetCount(); i++)
                {
                    ZalratoRegionSegment pSrcRun = pList.GetAt(i);
                    // AddTail creates the copy inside the neighbour list. Its Y is set explicitly
                    // because CopyValue takes the source run's row.
                    ZalratoRegionSegment pRun1 = pPrev.AddTail();
                    pRun1.CopyValue(pSrcRun);
                    pRun1.SetY(pSrcRun.GetY() - 1);
                    ZalratoRegionSegment pRun2 = pNext.AddTail();
                    pRun2.CopyValue(pSrcRun);
                    pRun2.SetY(pSrcRun.GetY() + 1);
                }
            }


            // All merges run before any removal, so the runs reset to 0..0 during merging are
            // removed by the single pass that follows.
            for (j = 1; j < m_SizeY - 1; j++)
            {
                ZalratoRegionSegmentList pList = this.GetListPtr(j);
                pList.DeleteMultiSegment();
            }

            for (j = 1; j < m_SizeY - 1; j++)
            {
                ZalratoRegionSegmentList pList = this.GetListPtr(j);
                pList.DeleteNullSegment();
            }
        }

        /// <summary>
        /// Depth-first flood from pSeg. Each unlabeled run on the rows directly above and below
        /// that overlaps pSeg in x receives LabelNo, is added to pProb, and is explored in turn.
        /// Any label other than -1 stops a run from being visited twice. The call returns at once
        /// for runs on row 0 or the last row, so such runs join their neighbour's group but do not
        /// spread it further.
        /// </summary>
        public void LabelingSub(ZalratoRegionSegment pSeg, long LabelNo, ZalratoProb pProb, bool bMakeFifo)
        {
            int y = pSeg.GetY();
            if (y <= 0 || y >= m_SizeY - 1)
            {
                return;
            }

            ZalratoRegionSegmentList pPrev = this.GetListPtr(y - 1);
            ZalratoRegionSegmentList pNext = this.GetListPtr(y + 1);

            int i = 0;

            for (i = 0; i < pPrev.GetCount(); i++)
            {
                ZalratoRegionSegment p = pPrev.GetAt(i);
                // IsNeibor compares stored Y values, so it expects each run's Y to equal its row
                // index.
                if (p.GetLabelNo() == (-1) && p.IsNeibor(pSeg))
                {
                    p.SetLabelNo(LabelNo);
                    pProb.Add(p, bMakeFifo);
                    this.LabelingSub(p, LabelNo, pProb, bMakeFifo);
                }
            }

            for (i = 0; i < pNext.GetCount(); i++)
            {
                ZalratoRegionSegment p = pNext.GetAt(i);
                if (p.GetLabelNo() == (-1) && p.IsNeibor(pSeg))
                {
                    p.SetLabelNo(LabelNo);
                    pProb.Add(p, bMakeFifo);
                    this.LabelingSub(p, LabelNo, pProb, bMakeFifo);
                }
            }

        }

        /// <summary>
        /// Clears all labels and groups, then scans rows 0..m_SizeY-2 in order. Every run still
        /// labelled -1 starts a new ZalratoProb and takes the next number, starting at 0. Runs on
        /// the last row are labelled only when reached from row m_SizeY-2, and a seed on row 0
        /// keeps a group of its own because LabelingSub returns at once for it. bMakeFifo is passed
        /// to ZalratoProb.Add unchanged.
        /// </summary>
        public void Labeling(bool bMakeFifo)
        {
            long LabelNo = 0;

            ClearLabelNo();
            m_ProbList.DeleteAll();

            for (int j = 0; j < m_SizeY - 1; j++)
            {
                ZalratoRegionSegmentList pList = this.GetListPtr(j);
                int num = pList.GetCount();
                for (int i = 0; i < num; i++)
                {
                    ZalratoRegionSegment cur = pList.GetAt(i);
                    if (cur.GetLabelNo() == (-1))
                    {
                        ZalratoProb pProb = new ZalratoProb();
                        m_ProbList.AddTail(pProb);
                        cur.SetLabelNo(LabelNo);
                        pProb.Add(cur, bMakeFifo);
                        this.LabelingSub(cur, LabelNo, pProb, bMakeFifo);
                        LabelNo++;
                    }
                }
            }
        }

        /// <summary>
        /// Finds where pBase best fits in this region by scoring start rows. A coarse pass tries
        /// every (mabiki+1)-th row below m_SizeY - pBase.m_SizeY. If the best row is not 0, a fine
        /// pass tries each row from best-mabiki up to best+mabiki-1. With mabiki 2, rows 0, 3, 6
        /// and so on are tried, and if row 9 wins, rows 7 to 10 follow. The result is the centre of
        /// the best placement, and the return value is always 0.
        /// </summary>
        public int SearchMatch(ZalratoRegion pBase, int mabiki, ref System.Drawing.Point SearchPos)
        {
            SearchPos.X = 0;
            SearchPos.Y = 0;
            int maxrate = 0;
            int maxys = 0;
            int maxxs = 0;

            int add = mabiki + 1;
            int maxloop = this.m_SizeY - pBase.m_SizeY;
            // This changes pBase itself: its runs become relative to x 0, so the centre offsets
            // averaged by SearchMatchSub approximate the x of the template's left edge in this
            // region.
            pBase.OffsetZero();
            for (int j = 0; j < maxloop; j += add)
            {

                ZalratoRegionSegmentList pSList = this.GetListPtr(j);
                int num = pSList.GetCount();

                int rate = 0;
                int xs = 0;
                this.SearchMatchSub(pBase, j, mabiki, ref rate, ref xs);
                // Only a strictly higher score replaces the best, so ties keep the earliest row;
                // if no row scores above 0, maxys stays 0 and the fine pass is skipped.
                if (rate > maxrate)
                {
                    maxrate = rate;
                    maxys = j;
                    maxxs = xs;
                }
            }

            if (maxys != 0)
            {
                int ys2 = maxys - mabiki;
                int ye2 = maxys + mabiki;
                for (int j = ys2; j < ye2; j++)
                {
                    this.GetListPtr(j);

                    int rate = 0;
                    int xs = 0;
                    this.SearchMatchSub(pBase, j, 0, ref rate, ref xs);
                    if (rate > maxrate)
                    {
                        maxrate = rate;
                        maxys = j;
                        maxxs = xs;
                    }
                }
            }
            // Adds half the template size, with integer division, to turn the best top-left
            // position into a centre.
            SearchPos.X = maxxs + pBase.GetSizeX() / 2;
            SearchPos.Y = maxys + pBase.GetSizeY() / 2;
            return (0);
        }
        /// <summary>
        /// Scores pBase placed with its top at row ys. Every run on rows ys..ys+BaseNY-1 of this
        /// region counts toward the total, and it counts as a match when the matching template row
        /// holds a run of about the same width. rate is the integer percentage of matches, and xs
        /// is the mean centre offset of the matches. For example, 8 runs with 6 matches give rate
        /// 75, and offsets 4, 6 and 5 give xs 5. With no runs, rate is 0; with no matches, xs keeps
        /// the caller's value.
        /// </summary>
        public void SearchMatchSub(ZalratoRegion pBase, int ys, int mabiki, ref int rate, ref int xs)
        {
            int BaseNY = pBase.m_SizeY;
            int BaseNX = pBase.m_SizeX;

            long TotalNRed = 0;
            long TotalN = 0;

            rate = 0;
            long[] pRateList = new long[BaseNY];
            long[] pRateList2 = new long[BaseNY];

            long[] pRateList3 = new long[BaseNY];
            long[] pRateList4 = new long[BaseNY];

            for (int j = ys; j < ys + BaseNY; j++)
            {
                int K = j - ys;

                ZalratoRegionSegmentList pBaseSList = pBase.GetListPtr(K);
                // Row j of this region must exist, so ys + BaseNY may be at most m_SizeY.
                ZalratoRegionSegmentList pSList = this.GetListPtr(j);

                int num = pSList.GetCount();
                if (num > 0)
                {
                    for (int n = 0; n < num; n++)
                    {
                        int offset2 = 0;
                        ZalratoRegionSegment pSeg = pSList.GetAt(n);
                        // Only the first template run of about the same width is used, and the
                        // offset is this run's centre minus that template run's centre.
                        if (pBaseSList.IsAboutSameSize(pSeg, ref offset2))
                        {
                            pRateList3[K]++;
                            pRateList4[K] += offset2;
                            pRateList[K]++;
                        }
                        pRateList2[K]++;
                    }
                }
            }

            long totalpixel = 0;
            long totalMatchOffset = 0;
            for (int j = 0; j < BaseNY; j++)
            {

                TotalNRed += pRateList[j];
                TotalN += pRateList2[j];
                totalMatchOffset += pRateList4[j];
                totalpixel += pRateList3[j];
            }

            if (TotalN > 0)
            {
                // Integer arithmetic truncates, so 2 matches out of 3 runs give 66.
                rate = (int)(TotalNRed * 100 / TotalN);
            }
            if (totalpixel > 0) {
                // Integer division truncates toward zero, so offsets summing to -7 over 2 matches
                // give -3.
                xs = (int)(totalMatchOffset / totalpixel);
            }
        }

        public void SearchMatchSubX(ZalratoRegion pBase, int ys, int mabiki, int xs)
        {
        }

        /// <summary>
        /// Reports whether more than half of pBase's runs are each wholly inside one run of this
        /// region when the template's top sits at row ys. Only template rows 0, 2, 4 and so on,
        /// below BaseNY-1, are sampled. For example, 6 of 10 runs contained gives 0.6 and true,
        /// while exactly 5 of 10 gives 0.5 and false; no sampled runs also gives false.
        /// </summary>
        public bool IsIn(ZalratoRegion pBase, int ys)
        {
            int BaseNY = pBase.m_SizeY;
            int BaseNX = pBase.m_SizeX;

            int matchpixel = 0;
            int totalpixel = 0;
            ZalratoRegion pOverlapped = new ZalratoRegion();
            pOverlapped.CopyValue(pBase);

            for (int j = ys; j < ys + BaseNY - 1; j += 2)
            {
                ZalratoRegionSegmentList pBaseSList = pBase.GetListPtr(j - ys);
                ZalratoRegionSegmentList pSList = this.GetListPtr(j);
                int num = pBaseSList.GetCount();
                for (int i = 0; i < num; i++)
                {
                    ZalratoRegionSegment pSeg = pBaseSList.GetAt(i);
                    // pSList.IsIn needs a single run of this row to contain the whole template
                    // run; partial cover does not count.
                    if (pSList.IsIn(pSeg))
                    {
                        matchpixel++;
                    }
                    totalpixel++;
                }
            }

            {
                double matchrate = 0.0;
                if (totalpixel > 0)
                {
                    matchrate = (double)matchpixel / (double)totalpixel;
                }

                return matchrate > 0.5;
            }

        }

        /// <summary>
        /// Draws with coordinates mapped from ViewRect to ClientRect: first a red frame around
        /// GetRect, then each run through its own Draw, then each group in m_ProbList.
        /// </summary>
        public void Draw(ref System.Drawing.Graphics pDC, ZalratoRect ClientRect, ZalratoRect ViewRect)
        {

            ZalratoAxisConverter pConv = new ZalratoAxisConverter();
            pConv.SetRectSrc(ViewRect);
            pConv.SetRectDst(ClientRect);

            ZalratoDC dc = new ZalratoDC(ref pDC);

            int j = 0;
            {
                ZalratoRect rect = this.GetRect();
                ZalratoRect drawrect = pConv.Go(rect);
                dc.FrameRect(drawrect, System.Drawing.Color.Red, 1, 0, ZalratoDC.enRoundCornerType.All);
            }

            for (j = 0; j < this.m_SizeY; j++)
            {
                ZalratoRegionSegmentList pList = this.GetListPtr(j);
                for (int i = 0; i < pList.GetCount(); i++)
                {
                    ZalratoRegionSegment pSeg = pList.GetAt(i);
                    if (pSeg != null)
                    {
                        pSeg.Draw(pDC, ClientRect, ViewRect);
                    }
                }
            }

            for (j = 0; j < this.m_ProbList.GetCount(); j++)
            {
                ZalratoProb pProb = this.m_ProbList.GetAt(j);
                if (pProb != null)
                {
                    pProb.Draw(pDC, ClientRect, ViewRect);
                }
            }
        }

        /// <summary>
        /// Paints each run into pMemory with color, on the row given by the list index rather than
        /// the run's Y, with the run's x values used as image columns. The loop stops before Xe, so
        /// a run 3..7 writes columns 3 to 6.
        /// </summary>
        public unsafe void DrawMemory(ZalratoMemory pMemory, byte color)
        {
            pMemory.LockMemory();

            for (int j = 0; j < this.m_SizeY; j++)
            {
                ZalratoRegionSegmentList pList = this.GetListPtr(j);
                for (int i = 0; i < pList.GetCount(); i++)
                {
                    ZalratoRegionSegment pSeg = pList.GetAt(i);
                    if (pSeg != null)
                    {
                        int xs = pSeg.GetXs();
                        int xe = pSeg.GetXe();
                        byte* p = pMemory.GetMemoryPtr(xs, j);
                        for (int x = xs; x < xe; x++)
                        {
                            *p = color;
                            p++;
                        }
                    }
                }
            }

            pMemory.UnlockMemory();
        }
    };

    /// <summary>
    /// One horizontal run on row m_Y covering columns m_Xs to m_Xe inclusive; m_LabelNo is -1 until
    /// Labeling assigns a group.
    /// </summary>
    public class ZalratoRegionSegment
    {
        private int m_Y;
        private int m_Xs;
        private int m_Xe;
        private long m_LabelNo = -1;

        public ZalratoRegionSegment()
        {
            Init();
        }

        /// <summary>
        /// Resets to row 0, span 0..0 and label -1; list cleanup relies on IsNull reporting this
        /// state as empty.
        /// </summary>
        public void Init()
        {
            m_Y = 0;
            m_Xs = 0;
            m_Xe = 0;
            m_LabelNo = -1;
        }

        /// <summary>
        /// Inclusive count, so a run 3..7 has 5 pixels.
        /// </summary>
        public long GetPixCount()
        {
            return (m_Xe - m_Xs + 1);
        }

        /// <summary>
        /// Integer midpoint, so 3..8 gives 5.
        /// </summary>
        public int GetCenterX()
        {
            return ((m_Xs + m_Xe) / 2);
        }

        public System.Drawing.Point GetStartPos()
        {
            return new System.Drawing.Point(m_Xs, m_Y);
        }

        public System.Drawing.Point GetEndPos()
        {
            return new System.Drawing.Point(m_Xe, m_Y);
        }

        public ZalratoRect GetRect()
        {
            return new ZalratoRect(m_Xs, m_Y, m_Xe, m_Y);
        }

        public void Offset(int x, int y)
        {
            m_Y += y;
            m_Xs += x;
            m_Xe += x;
        }

        /// <summary>
        /// Only grows: each end moves outward when the given value lies beyond it, so Extend(5, 9)
        /// on 3..7 gives 3..9.
        /// </summary>
        public void Extend(int xs, int xe)
        {
            if (xs < m_Xs)
            {
                m_Xs = xs;
            }
            if (xe > m_Xe)
            {
                m_Xe = xe;
            }
        }

        public int GetSizeX()
        {
            return (m_Xe - m_Xs + 1);
        }

        public int GetY()
        {
            return m_Y;
        }

        public void SetY(int val)
        {
            m_Y = val;
        }


        public int GetXs()
        {
            return m_Xs;
        }

        public void SetXs(int val)
        {
            m_Xs = val;
        }

        public int GetXe()
        {
            return m_Xe;
        }

        public void SetXe(int val)
        {
            m_Xe = val;
        }

        public int GetLengh()
        {
            return m_Xe - m_Xs + 1;
        }

        /// <summary>
        /// There is no clamping: a num larger than half the width leaves Xs beyond Xe, which IsNull
        /// treats as empty.
        /// </summary>
        public void ShrinkHor(int num)
        {
            m_Xs += num;
            m_Xe -= num;
        }

        public void ExpandHor(int num)
        {
            m_Xs -= num;
            m_Xe += num;
        }

        public long GetLabelNo()
        {
            return m_LabelNo;
        }

        public void SetLabelNo(long val)
        {
            m_LabelNo = val;
        }

        /// <summary>
        /// The label is not copied; the target keeps its own m_LabelNo.
        /// </summary>
        public void CopyValue(ZalratoRegionSegment other)
        {
            m_Y = other.m_Y;
            m_Xs = other.m_Xs;
            m_Xe = other.m_Xe;
        }

        /// <summary>
        /// Intersection of two runs on the same row, or null when the rows differ. For disjoint
        /// runs the result has Xs &gt; Xe, so 2..5 &amp; 8..10 gives 8..5.
        /// </summary>
        public static ZalratoRegionSegment operator &(ZalratoRegionSegment me, ZalratoRegionSegment other)
        {
            ZalratoRegionSegment ret = new ZalratoRegionSegment();
            if (me.m_Y != other.m_Y)
            {
                ret = null;
            }
            else
            {
                ret.m_Y = me.m_Y;
                ret.m_Xs = Math.Max(me.m_Xs, other.m_Xs);
                ret.m_Xe = Math.Min(me.m_Xe, other.m_Xe);
            }
            return ret;
        }

        /// <summary>
        /// Covering span of two runs on the same row, or null when the rows differ. Any gap between
        /// the runs is filled, so 2..5 | 8..10 gives 2..10.
        /// </summary>
        public static ZalratoRegionSegment operator |(ZalratoRegionSegment me, ZalratoRegionSegment other)
        {
            ZalratoRegionSegment ret = new ZalratoRegionSegment();
            if (me.m_Y != other.m_Y)
            {
                ret = null;
            }
            else
            {
                ret.m_Y = me.m_Y;
                ret.m_Xs = Math.Min(me.m_Xs, other.m_Xs);
                ret.m_Xe = Math.Max(me.m_Xe, other.m_Xe);
            }
            return ret;
        }

        public bool IsIn(int x)
        {
            bool bRet = false;
            if (m_Xs <= x && x <= m_Xe)
            {
                bRet = true;
            }
            return bRet;
        }

        /// <summary>
        /// True when Xe - Xs &lt;= 0, so a one-pixel run such as 4..4 counts as null, as do
        /// reversed spans.
        /// </summary>
        public bool IsNull()
        {
            return (m_Xe - m_Xs <= 0);
        }

        /// <summary>
        /// True when this run contains the other run; the rows are not compared.
        /// </summary>
        public bool IsIn(ZalratoRegionSegment other)
        {
            bool bRet = false;
            if (m_Xs <= other.m_Xs && other.m_Xe <= m_Xe)
            {
                bRet = true;
            }
            return bRet;
        }

        /// <summary>
        /// Closed-interval overlap test that does not compare rows: 2..5 and 5..9 touch, but 2..5
        /// and 6..9 do not.
        /// </summary>
        public bool IsTotch(ZalratoRegionSegment other)
        {
            bool bRet = false;
            if (m_Xs <= other.m_Xe && other.m_Xs <= m_Xe)
            {
                bRet = true;
            }
            return bRet;
        }

        public bool IsTotch(int xs, int xe)
        {
            ZalratoRegionSegment other = new ZalratoRegionSegment();
            other.SetXs(xs);
            other.SetXe(xe);
            return IsTotch(other);
        }

        /// <summary>
        /// Compares widths as other / this and accepts ratios strictly between 0.8 and 1.2. With
        /// this width 10, a width of 9 or 11 matches, but 8 or 12 does not. On a match, offset
        /// becomes the other run's centre minus this run's; otherwise offset is left alone. A zero
        /// width here yields infinity or NaN in double division, and both fail the range test.
        /// </summary>
        public bool IsAboutSameSize(ZalratoRegionSegment other, ref int offset)
        {
            bool bRet = false;

            int mysize = this.GetSizeX();
            int othrsize = other.GetSizeX();

            double rate = (double)othrsize / (double)mysize;

            if (rate > 0.8 && rate < 1.2)
            {
                bRet = true;
                offset = other.GetCenterX() - this.GetCenterX();
            }

            return bRet;
        }

        /// <summary>
        /// Runs on rows exactly one apart whose spans overlap; this is the connectivity rule
        /// LabelingSub uses.
        /// </summary>
        public bool IsNeibor(ZalratoRegionSegment other)
        {
            bool bRet = false;
            if ((Math.Abs(m_Y - other.m_Y) == 1) && IsTotch(other))
            {
                bRet = true;
            }
            return bRet;
        }

        /// <summary>
        /// Draws a red line from start to end, mapped from ViewRect to ClientRect; one-pixel runs,
        /// where Xe equals Xs, are not drawn.
        /// </summary>
        public void Draw(System.Drawing.Graphics pDC, ZalratoRect ClientRect, ZalratoRect ViewRect)
        {
            ZalratoAxisConverter pConv = new ZalratoAxisConverter();
            pConv.SetRectSrc(ViewRect.GetRectangle());
            pConv.SetRectDst(ClientRect.GetRectangle());

            ZalratoDC dc = new ZalratoDC(ref pDC);
            if (m_Xe - m_Xs > 0)
            {
                System.Drawing.Point pStart = pConv.Go(this.GetStartPos());
                System.Drawing.Point pEnd = pConv.Go(this.GetEndPos());
                dc.Line(pStart, pEnd, System.Drawing.Color.Red, 1);
            }

        }
    }

    /// <summary>
    /// Ordered list of the runs on one row, with helpers for cleanup, merging and coverage tests.
    /// </summary>
    public class ZalratoRegionSegmentList
    {
        public enum MaxData
        {
            MaxData = 2000
        }

        private int m_DataCount;
        private int m_Iterator;
        private ZalratoList<ZalratoRegionSegment> m_List = new ZalratoList<ZalratoRegionSegment>();

        public ZalratoRegionSegmentList()
        {
            Init();
        }

        public void Init()
        {
            m_List.DeleteAll();
            ClearLabelNo();
        }

        /// <summary>
        /// Marks every run as unlabeled (-1) so Labeling treats it as unvisited.
        /// </summary>
        public void ClearLabelNo()
        {
            for (int i = 0; i < GetCount(); i++)
            {
                ZalratoRegionSegment p = m_List.GetAt(i);
                p.SetLabelNo(-1);
            }

        }

        /// <summary>
        /// Removes the runs IsNull reports; after a removal, i steps back so the same index is
        /// checked again. Null entries are skipped, not removed.
        /// </summary>
        public void DeleteNullSegment()
        {
            for (int i = 0; i < GetCount(); i++)
            {
                ZalratoRegionSegment pSeg = m_List.GetAt(i);
                if (pSeg != null && pSeg.IsNull())
                {
                    m_List.DeleteAt(i);
                    i--;
                }
            }
        }

        /// <summary>
        /// Merges runs pairwise in one pass: a later run that lies inside run i or overlaps it is
        /// folded into run i and reset to 0..0 with Init. The reset runs stay in the list, so
        /// callers follow with DeleteNullSegment. Example: 2..6, 5..9, 7..8 gives 2..9, 0..0, 0..0.
        /// </summary>
        public void DeleteMultiSegment()
        {
            for (int i = 0; i < GetCount(); i++)
            {
                ZalratoRegionSegment p = m_List.GetAt(i);
                for (int j = i + 1; j < GetCount(); j++)
                {
                    ZalratoRegionSegment p2 = m_List.GetAt(j);
                    if (p.IsIn(p2))
                    {
                        p2.Init();
                    }
                    else if (p.IsTotch(p2))
                    {
                        p.CopyValue(p2 | p);
                        p2.Init();
                    }
                }
            }

        }

        /// <summary>
        /// True when any run covers column x, with both ends included.
        /// </summary>
        public bool IsData(int x)
        {
            bool bRet = false;
            for (int i = 0; i < GetCount(); i++)
            {
                ZalratoRegionSegment p = m_List.GetAt(i);
                if (p.IsIn(x))
                {
                    bRet = true;
                    break;

                }
            }
            return bRet;
        }

        public int GetCount()
        {
            return m_List.GetCount();
        }

        public void DeleteAll()
        {
            m_List.DeleteAll();
        }

        public ZalratoRegionSegment GetAt(int id)
        {
            return m_List.GetAt(id);
        }

        public void AddTail(ZalratoRegionSegment p)
        {
            m_List.AddTail(p);
        }

        public ZalratoRegionSegment AddTail()
        {
            return m_List.AddTail();
        }

        /// <summary>
        /// The new run takes the row y and label -1.
        /// </summary>
        public void Add(int xs, int xe, int y)
        {
            // The span is skipped only when a single existing run covers both xs and xe. A span
            // that overlaps or bridges runs is still appended and left for DeleteMultiSegment to
            // merge.
            for (int i = 0; i < GetCount(); i++)
            {
                ZalratoRegionSegment seg = m_List.GetAt(i);
                if (seg.IsIn(xs) && seg.IsIn(xe))
                {
                    return; // nothing to do
                }
            }

            ZalratoRegionSegment p = m_List.AddTail();
            p.SetXs(xs);
            p.SetXe(xe);
            p.SetY(y);
        }

        public void DeleteAt(int id)
        {
            m_List.DeleteAt(id);
        }

        public int MatchPixCount(ZalratoRegionSegmentList pList, int xs, int xe)
        {
            int PixCount = 0;

            return PixCount;
        }

        /// <summary>
        /// True when one run alone contains the whole segment; coverage split across two runs gives
        /// false.
        /// </summary>
        public bool IsIn(ZalratoRegionSegment pSegment)
        {
            bool bRet = false;
            int num = m_List.GetCount();
            for (int i = 0; i < num; i++)
            {
                ZalratoRegionSegment p = m_List.GetAt(i);
                if (p.IsIn(pSegment))
                {
                    bRet = true;
                    break;

                }
            }
            return bRet;
        }

        /// <summary>
        /// Stops at the first run in list order that has about the same width and returns its
        /// offset; offset is untouched when nothing matches.
        /// </summary>
        public bool IsAboutSameSize(ZalratoRegionSegment pSegment, ref int offset)
        {
            bool bRet = false;
            int num = m_List.GetCount();
            for (int i = 0; i < num; i++)
            {
                ZalratoRegionSegment p = m_List.GetAt(i);

                int offset2 = 0;
                if (p.IsAboutSameSize(pSegment, ref offset2))
                {
                    bRet = true;
                    offset = offset2;
                    break;
                }
            }
            return bRet;
        }

        /// <summary>
        /// Shifts every run by x and y; the runs stay in this list whatever y is.
        /// </summary>
        public void Offset(int x, int y)
        {
            int num = m_List.GetCount();
            for (int i = 0; i < num; i++)
            {
                ZalratoRegionSegment p = m_List.GetAt(i);
                p.Offset(x, y);
            }
        }
    };
}
