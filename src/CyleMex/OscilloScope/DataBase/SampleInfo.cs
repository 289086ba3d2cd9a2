using System;
using CyleMex.OscilloScope.Model;

namespace CyleMex.OscilloScope.DataBase
{
    /// <summary>
    /// Stored sampling setup of one channel of a capture.
    /// </summary>
    [Serializable]
    public class SampleInfo
    {
        public SampleInfo(int index, int axis, bool is32Bit, int number, string name, string showClass, FunctionType funtionType, int scale)
        {
            Index = index;
            Axis = axis;
            Is32Bit = is32Bit;
            Number = number;
            Name = name;
            ShowClass = showClass;
            FuntionType = funtionType;
            Scale = scale;
        }
        public int Index { get; set; }
        public int Axis { get; set; }
        public bool Is32Bit { get; set; }
        public int Number { get; set; }
        public String Name { get; set; }
        public String ShowClass { get; set; }
        public FunctionType FuntionType { get; set; }
        public int Scale { get; set; }
    }

    /// <summary>
    /// Stored data of one channel of a capture.
    /// </summary>
    [Serializable]
    public class DataInfo
    {
    }
}
