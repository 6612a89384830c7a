// Does the host's part: loads the draw method, runs its action with the command line's name=value pairs
// and prints what is left in the stand-in's drawing.
using Mrx.Plugin;
using System;
using System.Collections.Generic;
using System.Globalization;
using MainFormWithIterface;

namespace Example
{
    class Program
    {
        static void Main(string[] args)
        {
            IDrawMethod method = new DrawMethod_BBT_Z_BQ_R_N.DrawMethod_BBT_Z_BQ_R_N();
            var (names, action) = method.DrawMethod();
            var s = new Dictionary<string, string>();
            var d = new Dictionary<string, double>();
            foreach (var arg in args)
            {
                // Splitting at the first '=' only keeps any later '=' in the value, so "name=a=b"
                // gives key "name" and value "a=b"; an argument with no '=' gives one part, and
                // pair[1] then throws.
                var pair = arg.Split(new[] { '=' }, 2);
                // Only values that parse as invariant-culture floats become numbers: "x=1.5" goes
                // to d, while "color=#FF8000" or "x=1,5" stays a string in s.
                if (double.TryParse(pair[1], NumberStyles.Float, CultureInfo.InvariantCulture, out double value))
                {
                    // A name given twice keeps its last value.
                    d[pair[0]] = value;
                }
                else
                {
                    s[pair[0]] = pair[1];
                }
            }
            action(s, d, new List<UInt64>());
            Console.WriteLine(string.Join(", ", names));
            // Objects is sorted by id, and ids count up as objects are added, so objects print in
            // the order they were created.
            foreach (var item in CCreateObject.Objects)
            {
                Console.WriteLine("object " + item.Key);
                foreach (var p in item.Value.Vertices)
                {
                    // Up to six decimals are printed with trailing zeros dropped, so 197 prints as
                    // 197.
                    Console.WriteLine(FormattableString.Invariant($"  vertex {p.X:0.######} {p.Y:0.######} {p.Z:0.######}"));
                }
                foreach (var x in item.Value.XData)
                {
                    Console.WriteLine("  xdata " + x.Key + "=" + x.Value);
                }
                Console.WriteLine("  color " + string.Join(",", item.Value.Color));
            }
        }
    }
}
