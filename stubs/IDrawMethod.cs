// Stand-in for the main program that loads draw methods: only the interface a draw method implements.
using System;
using System.Collections.Generic;

namespace MainFormWithIterface
{
    public interface IDrawMethod
    {
        (string[], Action<Dictionary<string, string>, Dictionary<string, double>, List<UInt64>>) DrawMethod();
    }
}
