namespace JaldaLor
{
    /// <summary>
    /// Filters that change a grey memory in place.
    /// </summary>
    public class ZalratoMemoryFilterGray
    {
        /// <summary>
        /// Binarises rect (edges inclusive): with bUpperWhite, pixels at or above threshold become
        /// 255 and the others 0; without it the reverse.
        /// </summary>
        public unsafe void Binary(ZalratoMemoryGray mem, ZalratoRect rect, byte threshold, bool bUpperWhite)
        {
            ZalratoRect area = rect & mem.GetRect();
            byte upper = bUpperWhite ? (byte)255 : (byte)0;
            mem.LockMemory();
            for (int y = area.top; y <= area.bottom; y++)
            {
                byte* ptr = mem.GetMemoryPtr(area.left, y);
                for (int x = area.left; x <= area.right; x++)
                {
                    *ptr = (*ptr >= threshold) ? upper : (byte)(255 - upper);
                    ptr++;
                }
            }
            mem.UnlockMemory();
        }
    }
}
