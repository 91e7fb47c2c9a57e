/*
 * Serves bytes out of one in-memory array, loaded either from a file whose base name gets ".dat"
 * appended or copied from a caller's array. A cursor starts at 0. The ...AndAdvance reads take
 * bytes at the cursor and move it forward. The one-argument ReadBytes and ReadReversedBytes read
 * at the cursor without moving it, and the two-argument forms read from any start index and ignore
 * the cursor. Every read returns null instead of throwing when the count is zero, no array is
 * loaded or too few bytes remain, and each Reversed form returns the same bytes in the opposite
 * order.
 */
using System;
using System.IO;
using System.Linq;

namespace Comtrade
{
    internal class BinaryDataReader
    {
        /// <summary>
        /// Read cursor into _byteArray; only the two ...AndAdvance methods move it, and assigning
        /// BinaryArray puts it back to 0.
        /// </summary>
        int _iCurPos;
        byte[] _byteArray;

        public BinaryDataReader(string fileName)
        {
            try
            {
                // The whole file is read at once; ".dat" is appended to the given name before it
                // goes through ComtradeReader.OnDisk.
                _byteArray = File.ReadAllBytes(ComtradeReader.OnDisk(fileName + ".dat"));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public BinaryDataReader(byte[] byteArr)
        {
            try
            {
                // ToArray makes a new array, so later writes to the caller's array do not change
                // what this reader returns.
                _byteArray = byteArr.ToArray();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public int CurrentPosition
        {
            get { return _iCurPos; }
        }

        /// <summary>
        /// The getter hands out the internal array itself; the setter swaps in a new array and
        /// restarts the cursor at 0.
        /// </summary>
        public byte[] BinaryArray
        {
            get { return _byteArray; }
            set
            {
                _byteArray = value;
                _iCurPos = 0;
            }
        }
        public byte[] ReadBytesAndAdvance(int nOfBytes)
        {
            try
            {
                if (nOfBytes == 0)
                    return null;

                if (_byteArray == null)
                    return null;

                // Example: with 10 bytes and the cursor at 8, asking for 4 gives 12 > 10, so null
                // comes back and the cursor stays at 8; asking for 2 succeeds and leaves the
                // cursor at 10.
                if (_byteArray.Length < (nOfBytes + _iCurPos))
                    return null;

                byte[] buffer = new byte[nOfBytes];
                Array.Copy(_byteArray, _iCurPos, buffer, 0, nOfBytes);

                _iCurPos += nOfBytes;

                return buffer;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public byte[] ReadReversedBytesAndAdvance(int nOfBytes)
        {
            try
            {
                if (nOfBytes == 0)
                    return null;

                if (_byteArray == null)
                    return null;

                if (_byteArray.Length < (nOfBytes + _iCurPos))
                    return null;

                byte[] buffer = new byte[nOfBytes];
                Array.Copy(_byteArray, _iCurPos, buffer, 0, nOfBytes);

                _iCurPos += nOfBytes;

                // The cursor has already moved, so bytes 01 02 03 04 come back as 04 03 02 01
                // while the cursor advances by 4.
                return Enumerable.Reverse(buffer).ToArray();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public byte[] ReadBytes(int nOfBytes)
        {
            try
            {
                if (nOfBytes == 0)
                    return null;

                if (_byteArray == null)
                    return null;

                if (_byteArray.Length < (nOfBytes + _iCurPos))
                    return null;

                byte[] buffer = new byte[nOfBytes];
                Array.Copy(_byteArray, _iCurPos, buffer, 0, nOfBytes);

                return buffer;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public byte[] ReadReversedBytes(int nOfBytes)
        {
            try
            {
                if (nOfBytes == 0)
                    return null;

                if (_byteArray == null)
                    return null;

                if (_byteArray.Length < (nOfBytes + _iCurPos))
                    return null;

                byte[] buffer = new byte[nOfBytes];
                Array.Copy(_byteArray, _iCurPos, buffer, 0, nOfBytes);

                return Enumerable.Reverse(buffer).ToArray();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public byte[] ReadBytes(int starIndx, int nOfBytes)
        {
            try
            {
                if (nOfBytes == 0)
                    return null;

                if (_byteArray == null)
                    return null;

                if (_byteArray.Length < (nOfBytes + starIndx))
                    return null;

                byte[] buffer = new byte[nOfBytes];
                Array.Copy(_byteArray, starIndx, buffer, 0, nOfBytes);

                return buffer;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public byte[] ReadReversedBytes(int starIndx, int nOfBytes)
        {
            try
            {
                if (nOfBytes == 0)
                    return null;

                if (_byteArray == null)
                    return null;

                if (_byteArray.Length < (nOfBytes + starIndx))
                    return null;

                byte[] buffer = new byte[nOfBytes];
                Array.Copy(_byteArray, starIndx, buffer, 0, nOfBytes);

                return Enumerable.Reverse(buffer).ToArray();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
