/*
 * Wraps List<T> with index access for the blob code: ZalratoList adds, reads and deletes by
 * position, and ZalratoFifo2 keeps a blob's points in one and counts those near a centre. The
 * new() constraint lets AddTail create an empty element itself.
 */
using System.Collections.Generic;
using System.Drawing;

namespace JaldaLor
{
    /// <summary>
    /// Index-addressed list used by the region and blob code.
    /// </summary>
    public class ZalratoList<T> where T : new()
    {
        private List<T> m_List = new List<T>();

        //他のリストの要素を末尾に加える
        public void Add(ref ZalratoList<T> other)
        {
            // other keeps its items; they are appended here in their order.
            m_List.AddRange(other.m_List);
        }

        public void AddTail(T item)
        {
            m_List.Add(item);
        }

        //新しい要素を末尾に加えて返す
        public T AddTail()
        {
            // For a class T the caller fills in the returned object, which is the one stored; for
            // a struct T such as Point it gets a copy, and changes to it do not reach the list.
            T item = new T();
            m_List.Add(item);
            return item;
        }

        public T GetAt(int index)
        {
            return m_List[index];
        }

        public int GetCount()
        {
            return m_List.Count;
        }

        public void DeleteAt(int index)
        {
            m_List.RemoveAt(index);
        }

        public void DeleteAll()
        {
            m_List.Clear();
        }
    }

    /// <summary>
    /// The pixel coordinates of a blob, in the order they were added.
    /// </summary>
    public class ZalratoFifo2
    {
        private ZalratoList<Point> m_PointList = new ZalratoList<Point>();

        public void Init()
        {
            m_PointList.DeleteAll();
        }

        //他の座標を末尾に加える
        public void Add(ZalratoFifo2 other)
        {
            m_PointList.Add(ref other.m_PointList);
        }

        public void AddTail(Point pt)
        {
            m_PointList.AddTail(pt);
        }

        public int GetCount()
        {
            return m_PointList.GetCount();
        }

        public ZalratoList<Point> GetPointListPtr()
        {
            // Returns the list itself, so changes made through it change this object.
            return m_PointList;
        }

        //中心から半径以内（境界を含む）の座標の数
        public int GetAreaInCircle(Point center, int radius)
        {
            int count = 0;
            for (int i = 0; i < m_PointList.GetCount(); i++)
            {
                // The distance is Euclidean and compared with <=, so centre (0,0), radius 5 and
                // point (3,4), at exactly 5, is counted.
                if (ZalratoMeasure.GetDist(center, m_PointList.GetAt(i)) <= radius)
                {
                    count++;
                }
            }
            return count;
        }
    }
}
