namespace JaldaLor
{
    /// <summary>
    /// Brightness histogram and projections of a grey memory over a rectangle whose edges are
    /// inclusive. A projection has one entry per column (X) or row (Y) of the rectangle, index 0
    /// at its left or top; pixels outside the memory add nothing. Only pixels with
    /// lower &lt;= value &lt;= upper are taken: a count projection counts them, a sum projection
    /// adds their values.
    /// </summary>
    public class ZalratoHistgram
    {
        private int[] m_Data = new int[0];

        public int GetSize()
        {
            return m_Data.Length;
        }

        public int GetData(int index)
        {
            return m_Data[index];
        }

        //明るさのヒストグラム（256階調）。mabikiは間引く行数
        public void MakeHistGram(ZalratoMemory mem, ZalratoRect rect, int mabiki, byte upper, byte lower)
        {
            m_Data = new int[256];
            Scan(mem, rect, mabiki + 1, upper, lower, (x, y, val) => m_Data[val]++);
        }

        //列ごとの個数
        public void MakeProjectionCountX(ZalratoMemory mem, ZalratoRect rect, byte upper, byte lower, int mabiki)
        {
            m_Data = new int[rect.Width()];
            Scan(mem, rect, mabiki + 1, upper, lower, (x, y, val) => m_Data[x]++);
        }

        //行ごとの個数
        public void MakeProjectionCountY(ZalratoMemory mem, ZalratoRect rect, byte upper, byte lower, int mabiki)
        {
            m_Data = new int[rect.Height()];
            Scan(mem, rect, mabiki + 1, upper, lower, (x, y, val) => m_Data[y]++);
        }

        //列ごとの和
        public void MakeProjectionSumX(ZalratoMemory mem, ZalratoRect rect, byte upper, byte lower, int mabiki)
        {
            m_Data = new int[rect.Width()];
            Scan(mem, rect, mabiki + 1, upper, lower, (x, y, val) => m_Data[x] += val);
        }

        //行ごとの和
        public void MakeProjectionSumY(ZalratoMemory mem, ZalratoRect rect, byte upper, byte lower, int mabiki)
        {
            m_Data = new int[rect.Height()];
            Scan(mem, rect, mabiki + 1, upper, lower, (x, y, val) => m_Data[y] += val);
        }

        //範囲内の画素ごとに、矩形内の位置と値を渡す
        private unsafe void Scan(ZalratoMemory mem, ZalratoRect rect, int step, byte upper, byte lower, System.Action<int, int, byte> add)
        {
            ZalratoRect area = rect & mem.GetRect();
            mem.LockMemory();
            for (int y = area.top; y <= area.bottom; y += step)
            {
                byte* ptr = mem.GetMemoryPtr(area.left, y);
                for (int x = area.left; x <= area.right; x++)
                {
                    byte val = *ptr++;
                    if (lower <= val && val <= upper)
                    {
                        add(x - rect.left, y - rect.top, val);
                    }
                }
            }
            mem.UnlockMemory();
        }
    }
}
