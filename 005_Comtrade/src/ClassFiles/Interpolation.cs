/*
 * Replaces each 1.7e308 in a sample array. It passes a window of neighbouring points to a native
 * export and evaluates A·sin(B·(x − C)) + D from the four coefficients that come back. LoadDll
 * must succeed first, because dataInterpolation looks up "SinusoidalRegression" in the library
 * handle that LoadDll stores. Points travel as ANSI string pointers, and the '|'-separated text
 * result supplies fields 1 to 4 as A to D. The coefficients and identifiedIndex persist on the
 * instance across marked positions and across calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

namespace Comtrade.ClassFiles
{
    public class Interpolation
    {
        /// <summary>
        /// Cdecl signature for the native export: arrays of string pointers for x and y, the point
        /// count, and a buffer that receives the text result.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void delForInterpolate(IntPtr[] xPtrLst, IntPtr[] yPtrLst, int ptrCount, IntPtr returnPtr);
        delForInterpolate DelInterpolate;
        [DllImport("kernel32.dll")]
        public static extern IntPtr LoadLibrary(string lpLibFileName);
        [DllImport("kernel32", CharSet = CharSet.Ansi)]
        public static extern IntPtr GetProcAddress(IntPtr hModule, string lpProcName);
        [DllImport("kernel32")]
        public static extern bool FreeLibrary(IntPtr hLibModule);
        IntPtr DllPntr = IntPtr.Zero;
        IntPtr PntrGetDataInterpolation;
        double A;
        double B;
        double C;
        double D;
        /// <summary>
        /// Index of the last marked position handled; 0 forces a fresh fit, and nothing resets it
        /// between calls.
        /// </summary>
        public int identifiedIndex = 0;

        /// <summary>
        /// Frees any library loaded by an earlier call, waits half a second, then loads
        /// "Interpolation" from the application's startup folder; it returns false, logging any
        /// exception, when no handle comes back.
        /// </summary>
        public bool LoadDll()
        {
            try
            {
                if (DllPntr != IntPtr.Zero)
                {
                    FreeLibrary(DllPntr);
                    Thread.Sleep(500);
                }
                DllPntr = LoadLibrary(Application.StartupPath + "\\" + "Interpolation");
                if (DllPntr == IntPtr.Zero)
                    return false;
                return true;
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
                return false;
            }
        }

        public double[] dataInterpolation(double[] yAxisVals, double[] xAxisVals, int aryCount)
        {
            var indx = 0;
            List<int> lossIndexs = new List<int>();
            foreach (double dll_i in yAxisVals)
            {
                if (dll_i == 1.7e+308)
                    lossIndexs.Add(indx);
                indx++;
            }

            // The fills below are written straight into yAxisVals, not into a copy.

            var xBuffAry = new double[aryCount + 1];
            var yBuffAry = new double[aryCount + 1];

            foreach (int indexVal in lossIndexs)
            {
                try
                {
                    // A new fit runs only when none has been made yet or the position lies more
                    // than 10 samples past the last handled one; otherwise the previous A to D are
                    // reused. Example: marks at 100, 105 and 120 reuse the fit from 100 at 105,
                    // and 120 gets a new fit because 105 + 10 < 120.
                    if (identifiedIndex == 0 || identifiedIndex + 10 < indexVal)
                    {
                        // When the window after the loss would run past the end, the aryCount
                        // points just before the loss are used; otherwise points before the loss
                        // are used, or those after it when the loss is too near the start.
                        if (indexVal + aryCount >= yAxisVals.Count())
                        {
                            Array.Copy(yAxisVals.ToArray(), indexVal - aryCount, yBuffAry, 0, aryCount);
                            Array.Copy(xAxisVals.ToArray(), indexVal - aryCount, xBuffAry, 0, aryCount);
                        }
                        else
                        {
                            // With aryCount 20, a mark at 500 takes points 479 to 498, and a mark
                            // at 10 takes points 11 to 30 because 10 − 1 − 20 is negative.
                            int startIdx = indexVal - 1 - aryCount >= 0 ? indexVal - 1 - aryCount : indexVal + 1;
                            Array.Copy(yAxisVals.ToArray(), startIdx, yBuffAry, 0, aryCount);
                            Array.Copy(xAxisVals.ToArray(), startIdx, xBuffAry, 0, aryCount);
                        }

                        var compXAry = new List<IntPtr>();
                        var compYAry = new List<IntPtr>();
                        for (int j = 0; j < yBuffAry.Count(); j++)
                        {
                            IntPtr intptr;
                            // ToString formats each value in the current culture's number format.
                            intptr = Marshal.StringToHGlobalAnsi(xBuffAry[j].ToString());
                            compXAry.Add(intptr);
                            intptr = Marshal.StringToHGlobalAnsi(yBuffAry[j].ToString());
                            compYAry.Add(intptr);
                        }

                        PntrGetDataInterpolation = GetProcAddress(DllPntr, "SinusoidalRegression");
                        if (PntrGetDataInterpolation == IntPtr.Zero) { return null; }

                        byte[] managed = new byte[501];
                        IntPtr unmanagedPointer = Marshal.AllocHGlobal(managed.Length);
                        Marshal.Copy(unmanagedPointer, managed, 0, 501);

                        DelInterpolate = Marshal.GetDelegateForFunctionPointer(PntrGetDataInterpolation, typeof(delForInterpolate)) as delForInterpolate;
                        DelInterpolate(compXAry.ToArray(), compYAry.ToArray(), aryCount, unmanagedPointer);
                        string ValueString = string.Empty;
                        if (!string.IsNullOrEmpty(Marshal.PtrToStringAnsi(unmanagedPointer).Trim()))
                        {
                            ValueString = Marshal.PtrToStringAnsi(unmanagedPointer);
                        }
                        string[] arr = ValueString.Split('|');
                        A = Convert.ToDouble(arr[1]);
                        B = Convert.ToDouble(arr[2]);
                        C = Convert.ToDouble(arr[3]);
                        D = Convert.ToDouble(arr[4]);
                    }
                    // Reached only when nothing above has thrown; an exception lands in the empty
                    // catch and leaves this position at 1.7e308.
                    identifiedIndex = indexVal;
                    yAxisVals[indexVal] = A * Math.Sin(B * (xAxisVals[indexVal] - C)) + D;
                }
                catch
                {
                }
            }
            return yAxisVals;
        }
    }
}
