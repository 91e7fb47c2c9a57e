/*
 * Groups a signal's complex values with its name, group number, phase, unit and monitored
 * component. The constructor copies the list itself but shares the ComplexNumber objects inside
 * it, and a null list throws.
 */
using System.Collections.Generic;

namespace Comtrade.ClassFiles
{
    /// <summary>
    /// Plain mutable pair: the real part, then the imaginary part.
    /// </summary>
    public class ComplexNumber
    {
        public double Real;
        public double Imaginary;

        public ComplexNumber(double rel, double img)
        {
            Real = rel;
            Imaginary = img;
        }
    }
    public class CircleDiagramHelper
    {
        public string SignalName;
        public int GroupNumber;
        public List<ComplexNumber> ComplexValues;
        public string PhaseId;
        public string CCBM;
        public string Unit;

        public CircleDiagramHelper(string name, int number, string phase, string unit, string cc, List<ComplexNumber> numberList)
        {
            SignalName = name;
            GroupNumber = number;
            PhaseId = phase;
            CCBM = cc;
            Unit = unit;
            ComplexValues = new List<ComplexNumber>(numberList);
        }
    }
}
