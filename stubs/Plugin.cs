// Stand-in for the CAD system's plug-in API: a plain in-memory drawing, with only the members the draw method calls.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Mrx.Plugin
{
    public struct Point
    {
        public double X;
        public double Y;
        public double Z;

        public Point(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }
    }

    public class DrawingObject
    {
        public List<Point> Vertices = new List<Point>();
        public List<KeyValuePair<string, string>> XData = new List<KeyValuePair<string, string>>();
        public int[] Color;
    }

    public static class CCreateObject
    {
        public static readonly SortedDictionary<UInt64, DrawingObject> Objects = new SortedDictionary<UInt64, DrawingObject>();
        static UInt64 lastId;

        static UInt64 Add(IEnumerable<Point> vertices)
        {
            var item = new DrawingObject();
            item.Vertices.AddRange(vertices);
            Objects.Add(++lastId, item);
            return lastId;
        }

        static unsafe List<T> Read<T>(ref T first, int count) where T : unmanaged
        {
            var list = new List<T>();
            fixed (T* p = &first)
            {
                for (int i = 0; i < count; i++)
                {
                    list.Add(p[i]);
                }
            }
            return list;
        }

        public static UInt64 CreatePline(ref Point points, int count, bool closed)
        {
            return Add(Read(ref points, count));
        }

        public static UInt64 LoftSolid(ref UInt64 ids, int count)
        {
            return Add(Read(ref ids, count).SelectMany(id => Objects[id].Vertices));
        }

        public static UInt64 BoolUnion(ref UInt64 ids, int count)
        {
            var solids = Read(ref ids, count);
            UInt64 id = Add(solids.SelectMany(s => Objects[s].Vertices));
            solids.ForEach(s => Objects.Remove(s));
            return id;
        }

        public static void ObjectDelete(UInt64 id)
        {
            Objects.Remove(id);
        }

        public static void ObjectTransform_Z(UInt64 id, double angle)
        {
            double r = angle * Math.PI / 180;
            var v = Objects[id].Vertices;
            for (int i = 0; i < v.Count; i++)
            {
                v[i] = new Point(v[i].X * Math.Cos(r) - v[i].Y * Math.Sin(r), v[i].X * Math.Sin(r) + v[i].Y * Math.Cos(r), v[i].Z);
            }
        }

        public static void ObjectMove(UInt64 id, Point from, Point to)
        {
            var v = Objects[id].Vertices;
            for (int i = 0; i < v.Count; i++)
            {
                v[i] = new Point(v[i].X + to.X - from.X, v[i].Y + to.Y - from.Y, v[i].Z + to.Z - from.Z);
            }
        }
    }

    public static class Tools
    {
        public static void AddXData(UInt64 id, string key, string value)
        {
            CCreateObject.Objects[id].XData.Add(new KeyValuePair<string, string>(key, value));
        }

        public static void SetObjectColor(UInt64 id, int r, int g, int b)
        {
            CCreateObject.Objects[id].Color = new[] { r, g, b };
        }
    }
}
