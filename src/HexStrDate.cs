/*
 * Parses one Intel HEX text line into its record type, data bytes and a full 32-bit address. The
 * constructor turns the text into bytes, checks the checksum, maps byte 3 to a known record type,
 * copies the data and joins the caller's upper 16 bits with the line's 16-bit address; any failure
 * returns early with FlgValid false. It works like HexStrLine apart from the caller-supplied upper
 * half and the debug print after each successful parse.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Diagnostics;
using System.Windows.Forms;

namespace IAP_APP_9C
{
    /// <summary> Hex文件的一行 </summary>
    public class HexStrDate
    {
        /// <summary> Hex文件的一行的 是否校验成功 </summary>
        public bool FlgValid { get { return flgValid; } }
        /// <summary> Hex文件的地址，完整地址；未校验为0 </summary>
        public uint AddrU32 { get { return addrU32; } }
        /// <summary> Hex数据的类型 </summary>
        public HexDataType Type { get { return type; } }
        /// <summary> 数据的数组；无效时为null </summary>
        public byte[] Data { get { return data; } }

        private bool flgValid = false;
        private uint addrU32 = 0;
        private HexDataType type = HexDataType.UnKnown;
        private byte[] data = null;    //未校验为null

        //==============================================================================
        private readonly bool flgReverse = true;

        //==============================================================================
        /// <summary> Hex文件的一行的构造函数，Hex数据有效性由类别成员识别 </summary>
        /// <param name="str">Hex文件的一行的字符串</param>
        public HexStrDate(string str, ushort addrHighU16)
        {
            // Byte layout: [0] data count, [1] and [2] the address high byte first, [3] the type,
            // then the data, then the checksum.
            byte[] barr = getBarr(str);

            // <<1>> 
            if (barr == null) return;

            // <<2>> 
            if (!chkSum(barr)) return;

            // <<3>> 
            switch ((HexDataType)barr[3])
            {
                case HexDataType.DataRecord_00: type = HexDataType.DataRecord_00; break;
                case HexDataType.EndOfFileRecord_01: type = HexDataType.EndOfFileRecord_01; break;
                case HexDataType.ExtendSegAddrRecord_02: type = HexDataType.ExtendSegAddrRecord_02; break;
                case HexDataType.StartSegAddrRecord_03: type = HexDataType.StartSegAddrRecord_03; break;
                case HexDataType.ExtendLinearAddrRecord_04: type = HexDataType.ExtendLinearAddrRecord_04; break;
                case HexDataType.StartLinearAddRecord_05: type = HexDataType.StartLinearAddRecord_05; break;
            }
            // A type byte that matches none of the cases leaves the type UnKnown and the line
            // invalid.
            if (type == HexDataType.UnKnown) return;

            // <<4>> 数据，不合法时为null
            if (barr[0] != 0)
            {
                // A count of 0, as in an end-of-file record, leaves Data null.
                data = new byte[barr[0]];
                Array.Copy(barr, 4, data, 0, data.Length);
            }

            // <<5>> 转换为具体值 1个地址占4位
            ushort addrWrite = BitConverter.ToUInt16(barr, 1);  // 在type != HexDataType.DataRecord_00时 不关心其意义
            if (flgReverse)
            {
                byte[] bb = new byte[] { barr[2], barr[1] };
                addrWrite = BitConverter.ToUInt16(bb, 0);
            }
            // Example: upper half 0x0800 and line address 0x0080 give 0x08000080; the upper half
            // comes only from the caller, never from the line.
            addrU32 = ((uint)addrHighU16 << 16) + addrWrite;

            // <<6>> 
            flgValid = true;

            // <<7>> 
            Promt();
        }

        //==============================================================================
        private byte[] getBarr(string str)
        {
            // <<1>> 
            str = str.Trim();

            // <<2>> 
            if (!Regex.IsMatch(str, @"^:([0-9A-F]{2}){5,}$"))
                return null;

            // <<3>> 
            try
            {
                // <<3.1>> 
                Match match = Regex.Match(str, @"^:([0-9A-F]{2,})$");

                // <<3.2>> 
                str = match.Groups[1].ToString();

                // <<3.3>> 
                MatchCollection mtchs = Regex.Matches(str, @"\w{2}");

                // <<3.4>> 
                string[] arrStr = mtchs.Cast<Match>().Select(m => m.Groups[0].Value).ToArray();

                // <<3.5>> 
                byte[] arrBb = new byte[arrStr.Length];
                // The pattern above admits only uppercase hex with at least five byte pairs after
                // the colon, so lowercase lines are rejected before reaching this conversion.
                for (int index = 0; index < arrStr.Length; index++)
                    arrBb[index] = Convert.ToByte(arrStr[index].ToLower(), 16);

                // <<3.6>> 
                return arrBb;
            }
            catch (Exception e)
            {
                // <<4>> 
                MessageBox.Show(e.Message);
                // Conversion errors are shown to the user and make the line invalid.
                return null;
            }
        }

        //==============================================================================
        private bool chkSum(byte[] barr)
        {
            // <<1>> 
            if (barr.Length < 5)
                return false;

            // <<2>> 
            byte sum = 0;
            // The checksum byte must be the two's complement of the sum of all other bytes, kept
            // to 8 bits.
            for (int index = 0; index < barr.Length - 1; index++)
                sum += barr[index];
            // Example: bytes 02 00 00 04 08 00 sum to 0x0E, and 256 - 14 = 242, so the last byte
            // must be 0xF2; a sum of 0 gives 256, which the byte cast turns into 0.
            sum = (byte)(256 - sum);

            // <<3>> 
            if (sum != barr[barr.Length - 1])
                return false;
            else
                return true;
        }

        //==============================================================================
        /// <summary> 打印Hex文件的一行 </summary>
        public void Promt()
        {
            // Writes the parsed fields to the debug output only; nothing is shown to the user.
            Debug.Print(string.Format("flgValid = {0}", flgValid));
            Debug.Print(string.Format("addrU32 = 0x{0}", Convert.ToString(addrU32, 16).ToUpper().PadLeft(8, '0')));
            Debug.Print(string.Format("type = {0}", type));
            if (data == null)
                Debug.Print(string.Format("data = {0}", (object)null));
            else
                Debug.Print(string.Format("data.Length = {0}", data.Length));
        }
    }
}
