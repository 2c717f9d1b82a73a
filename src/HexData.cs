/*
 * Loads an Intel HEX file into one contiguous byte image. Each line is parsed by HexStrLine, and
 * lines that fail parsing or the checksum are dropped; getData then calls getBgLim to find the
 * address range, allocates an array for it and copies each data record to its offset. Only data
 * records in an unbroken run directly after a type 04 record are placed; others are skipped. The
 * object is valid only if every step succeeds; otherwise FlgValid stays false and BeginLimit and
 * Data stay null.
 */
using System;
using System.Diagnostics;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace IAP_APP_9C
{
    /// <summary> Hex文件的数据部分 </summary>
    public class HexData
    {
        public bool FlgValid { get { return flgValid; } }
        public BgLim BeginLimit { get { return beginLimit; } }
        public byte[] Data { get { return data; } }

        private bool flgValid = false;        // 类外只读
        /// <summary>
        /// Begin is the absolute address of the first byte and Limit is one past the last, so
        /// Data.Length equals Limit minus Begin.
        /// </summary>
        private BgLim beginLimit = null;      // 类外只读
        private byte[] data = null;           // 类外只读

        //==============================================================================
        private readonly bool flgReverse = true;

        //==============================================================================
        /// <summary> 初始化成长 </summary>
        /// <param name="file">Hex文件</param>
        public HexData(string file)
        {
            // <<1>> 
            if (file == null) return;
            // A missing file just leaves the object invalid; no exception or message is raised.
            if (!File.Exists(file)) return;

            // <<2>> 
            string[] strLines = File.ReadAllLines(file);
            Debug.Print(string.Format("file: <{0}>", Path.GetFileName(file)));

            // <<3>> 
            List<HexStrLine> lstHsl = new List<HexStrLine>();
            foreach (string item in strLines)
            {
                HexStrLine hsl = new HexStrLine(item);
                // Blank lines, lines with lowercase hex and lines whose checksum fails are skipped
                // here instead of rejecting the whole file.
                if (hsl.FlgValid) 
                {
                    lstHsl.Add(hsl);
                }
            }

            // <<4>> 
            BgLim bl = null;
            // Range and data come back together; a null array means the record layout or some
            // record did not fit, and the object stays invalid.
            byte[] barr = getData(lstHsl, ref bl); if (barr == null) return;

            // <<5>> 
            beginLimit = bl;
            data = barr;

            // <<6>> 
            flgValid = true;
        }

        //==============================================================================
        private BgLim getBgLim(List<HexStrLine> lstHsl)
        {
            // === === === 
            //          :10 50F09BFC01 00 00 0000 00 01 0B 0000005B00068001000300 42
            // === === === 
            //             :100B2A 00 0000006D0000006D0000006D0000006D0000006D00 E5 第1段开始 第1个地址 第1个数据
            //             :100B3A 00 0000006D00000F3F0000006D00000F1F0000006D9E
            //             :100B4A 00 0000006D00000ED90000006D00000E9D0000006D46
            //             :100B5A 00 0000006D00000E010000006D00000DF50000006DEA
            //             :100B6A 00 0000006D00000DEE0000006D0000007A00000025E5
            //             :100B7A 00 0000007D00000035000000D4000000D4000000D48C
            //             :100B8A 00 0000004AF5BDF7BE7008B1BF60E475FE07F4F7484B 第1段结束 最后1个地址
            //
            //             :10008000 7993000006020080650000000AF82E00029D000080 4E
            //             :100080 10 DAF895FA0000DD2340005B00068005000300D000FC 第2段开始 第1个地址 第1个数据
            //             :10008A 00 81080F51081159871159815E09701987F991AAF3A1 
            //             :1000BA 00 0F4E1F4F60118049204A594A79036F51020288E17D
            //             :1000CA 00 81019F1F280F610F770225261111802B002D802B5F
            //             :1000DA 00 16200ED50022111427371C26E90F2E552F64E8817F
            //             :100090 10 0C050F7190422F71B74C350D77184F984DC94CC9ED
            //             :1000FA 00 4FED0A4F994CDA0B1E80234A954C154D164D9F1AF3
            //             :10010A 00 B81BE44F105A26640B6501C203C512BC1104991B09
            //             :10011A 00 224D2C051C8A8E181D2A1A32033E2D081111EF1BF2
            //             :10011A 10 48CA1111801F4B9A97B027B1FF2523A024C3A3238B
            //             :10012A 00 9F088F08AD88ACC825B722A024BA2F922D2A020050 第2段结束 最后1个地址
            //
            // === === === 
            //          :020000 04 0800 F2
            //          :0C0080 00 7993000002004105650000000F50
            //          :10008000 7993000006020080650000000AF82E00029D000080 4E
            //
            // === === === 
            //          :020000 04 1D00 DD
            //          :1000B0 00 E0342016EFCF01900F900000000000F0340A16D0A0A5 第1段开始 第1个地址 第1个数据
            //          :1000C0 00 E220E820EE2000000D160B160E160A160000E123F917F6
            //          :1000D0 00 37160D160E16000000DC1FE81C2C17011817060B0C166A
            //          :1000E0 00 002C2D2F5E38CE29A820311601900A900000000000774E
            //          :1000F0 03 00000000000000000000000134017F790000AA2900001E
            //          :1000F0 30 3829A22EA82E7900010070790000010002007F79000020 第1段结束 最后1个地址
            //          :020000 04 1E00 DC
            //          :10EEA0 00 60EA00006C76000060EA00005473000060EA00004270A4
            //          :10EEB0 00 000060EA0000DA710000E4680000EE650000F865000086
            //          :10EEC0 02 0265000005660000076600000C660000116600001666BB
            //          :10EEC0 20 00001B6600002066000025660000286600002B66000071 第2段开始 第1个地址 第1个数据
            //          :10EED0 00 00000000000000000000000000000000000000000000B6
            //          :10EEE0 00 0000000000000000000000000000000000000000110087
            //          :10EEF0 00 0000000012000000060001002400342BA000F62B54D3AE
            //          :10EF00 00 1E770B0004000112000006000F0002001400110110F3D0
            //          :10EF00 10 010200102BA000002BA000102BA000E02B00004E303099
            //          :10EF10 01 F02BF0FFF02BF0FFF02BF0FF006F2C244224F824F824E0
            //          :10EF20 00 0000000000002CAC02740CA50CDD0C8C028C015C018225 第2段结束 最后1个地址
            //          :020000 04 1F00 DB
            //          :10FD20 00 10CDC5D0F010CEC5D900F100C1CF00F700C5CF00F100D4
            //          :10FD30 01 E100CECF00F500CACF00EE00CACD00E100EB0A04A1056C
            //          :10FD30 30 E1050A3F07210B0007530002000000000000230A000022
            //          :10FD40 00 6A00ED04E8048F00B000A000A001B0040C0C0000D003CD
            //          :10FD50 00 A101B1018C018201E0039D039502000F00000000008F84
            //          :10FD60 00 006A006A015A0153000000000023CBC948004300B00093
            //          :10FD70 00 9606AA2FA8270C0C0000EE0E00000C001B010000005222
            //          :10FD80 00 0087009A0100000000004E075D050D0000000022022E68
            //          :10FD90 00 037D0380000000000000000000000000000000b0190020
            //          :10FDA0 00 00000000A52F000093049D049D049D049D000000004A8F
            //          :10FDB0 00 00000000000000000000000000000000000000000000C6
            //          :10FDC0 00 000000000000000000000000000000000000000000008F
            //          :10FDD0 00 00000000000000000000000000000000000000000000BF
            //          :10FDE0 00 00000000000000000000000000000000000000000000B2
            //          :10FDF0 00 00000000000000000000000000A1025002D502060AE754
            //          :10FE00 00 9B129E1200003B0E160E160E16000033262332277F0A23
            //          :10FE10 00 5E5E525F53600000E8120113D2050000BC01BD010C0337
            //          :10FE20 07 5E9C455E545E645E745E7879000180782300AC020E0742
            //          :10FE20 37 B205CE02DF021E048E049E04290000000000001011008A
            //          :10FE30 00 B7129E129F070F0781058D05000000002001BC12000004
            //          :10FE40 00 2000150A9B12000041039003BF03A5039E0311119A8F5D
            //
            bool flgBegin = false;
            // Begin is taken only from the first data record after the first usable type 04
            // record, while limit is overwritten by every data record, so it ends as the end
            // address of the last one scanned. This relies on records being in ascending address
            // order; otherwise the range is too small and getData fails.
            uint beginIndex = 0;
            uint limitIndex = 0;

            // 确定 <前面的索引小， 后面的索引大>
            int index = 0;
            while (true)
            {
                #region 寻找地址<1>，<BB>是其数值
                // Only type 04 records with exactly two data bytes set the upper address half;
                // other records between runs, such as type 05 or 01, are passed over.
                for (; index < lstHsl.Count; index++)
                {
                    if (lstHsl[index].Type != HexDataType.ExtendLinearAddrRecord_04) continue;
                    if (lstHsl[index].Data == null) continue;
                    if (lstHsl[index].Data.Length != 2) continue;
                    break;                      // 符合条件的索引 
                }
                // No further type 04 record means the scan is done; if none was found at all,
                // begin and limit stay 0 and the check below returns null.
                if (index == lstHsl.Count) break;// 已经做成扫描
                ushort bb = BitConverter.ToUInt16(lstHsl[index].Data, 0);  // 在type != HexDataType.DataRecord_00时 不关心其意义
                // On a little-endian machine BitConverter takes the first byte as the low one,
                // while the record stores the high byte first; swapping makes data bytes 0x08,
                // 0x00 read as 0x0800.
                if (flgReverse)
                {
                    byte[] bt = new byte[] { lstHsl[index].Data[1], lstHsl[index].Data[0] };
                    bb = BitConverter.ToUInt16(bt, 0);
                }
                #endregion

                // Steps past the type 04 record so the check below looks at the record right after
                // it.
                index++;   // 地址<1>已经被使用

                #region 寻找<存储地址>的数据索引
                // A type 04 record must be followed directly by a data record, or the whole file
                // is rejected.
                if (index == lstHsl.Count || lstHsl[index].Type != HexDataType.DataRecord_00) return null;
                if (lstHsl[index].Data == null) return null;
                if (!flgBegin)
                {
                    // Example: upper half 0x0800 and record address 0x0080 give begin 0x08000080.
                    beginIndex = ((uint)bb << 16) + lstHsl[index].AddrU16;  // 记录开始索引
                    flgBegin = true;  // 已经做出<写的判断> 不做第2次
                }
                // A run ends at the first record that is not a data record, such as the next type
                // 04 or the end-of-file record, or at the end of the list.
                do
                {
                    // Example: a 16-byte record at 0x00F0 under upper half 0x0800 ends at
                    // 0x08000100, which is exclusive.
                    limitIndex = ((uint)bb << 16) + lstHsl[index].AddrU16+(uint)lstHsl[index].Data.Length;  // 刷新界限索引

                    // 前进到下一个<存储地址>的数据索引
                    index++;
                }
                while (
                    index < lstHsl.Count &&
                    lstHsl[index].Type == HexDataType.DataRecord_00 &&
                    lstHsl[index].Data != null);

                // 进入到 下一个地址<1>扫描
                #endregion
            }

            Debug.Print(string.Format("addrBegin = 0x{0}",     Convert.ToString(beginIndex,16).ToUpper().PadLeft(8, '0')));
            Debug.Print(string.Format("addrLimit = 0x{0}",     Convert.ToString(limitIndex, 16).ToUpper().PadLeft(8, '0')));

            // Rejects an empty range, which also covers a file with no usable type 04 record.
            if (!(beginIndex < limitIndex)) return null;

            return new BgLim(beginIndex, limitIndex);
        }

        //==============================================================================
        private byte[] getData(List<HexStrLine> lstHsl, ref BgLim bl)
        {
            // === === === 
            bl = getBgLim(lstHsl); if (bl == null) return null;

            // === === === 
            byte[] barr = new byte[bl.Limit-bl.Begin];
            // The array covers [Begin, Limit); bytes in gaps between runs are never written and
            // stay zero.
            Debug.Print(string.Format("barr[{0} = 0x{1}], [Begin, Limit) = [0x{2}, Limit = 0x{3})",
                bl.Limit - bl.Begin, Convert.ToString(bl.Limit - bl.Begin, 16).ToUpper().PadLeft(8, '0'),
                Convert.ToString(bl.Begin, 16).ToUpper().PadLeft(8, '0'), Convert.ToString(bl.Limit, 16).ToUpper().PadLeft(8, '0')));

            // === === === 
            long addrMinus = bl.Begin;

            // === === === 
            uint indexLimit = 0;

            // === === === 
            int index = 0;
            // Walks the records the same way as getBgLim, this time copying each data record to
            // its offset from Begin.
            while (true)
            {
                #region 寻找地址<1>，<BB>是其数值
                for (; index < lstHsl.Count; index++)
                {
                    if (lstHsl[index].Type != HexDataType.ExtendLinearAddrRecord_04) continue;
                    if (lstHsl[index].Data == null) continue;
                    if (lstHsl[index].Data.Length != 2) continue;
                    break;       // 符合条件的索引 
                }
                if (index == lstHsl.Count) break;            // 已经做成扫描
                ushort bb = BitConverter.ToUInt16(lstHsl[index].Data, 0);  // 在type != HexDataType.DataRecord_00时 不关心其意义
                if (flgReverse)
                {
                    byte[] bt = new byte[] { lstHsl[index].Data[1], lstHsl[index].Data[0] };
                    bb = BitConverter.ToUInt16(bt, 0);
                }
                #endregion

                index++;   // 地址<1>已经被使用

                // <<2>> 扫描成功的话 之后必须是数据记录
                if (lstHsl[index].Type != HexDataType.DataRecord_00) return null;
                // HexStrLine leaves Data null for a count of 0, so an empty data record at the
                // start of a run rejects the file.
                if (lstHsl[index].Data == null) return null;

                // <<3>> 把这一段的数据依次写入
                do
                {
                    // barrSet fails when a record lies below Begin or runs past the array end,
                    // which rejects the whole file; overlapping records are copied in order, so
                    // the later one wins.
                    if (!barrSet(ref barr, bb, lstHsl[index], addrMinus)) return null;
                    indexLimit = ((uint)bb << 16) + lstHsl[index].AddrU16 + (uint)lstHsl[index].Data.Length;  // 刷新界限索引
                    index++;
                }
                while (
                    index < lstHsl.Count &&
                    lstHsl[index].Type == HexDataType.DataRecord_00 &&
                    lstHsl[index].Data != null);

                // 进入到 下一个地址<1>扫描
            }
            // The last record copied must end exactly at the limit found by getBgLim; a mismatch
            // makes the whole result null.
            if (indexLimit != bl.Limit) return null;

            return barr;
        }

        // === === === 
        private bool barrSet(ref byte[] barr, ushort addrHighU16, HexStrLine hsl, long addrMinus)
        {
            // <<1>> 
            if (!(barr != null && addrMinus >= 0) || hsl == null) return false;
            if (hsl.Data == null) return false;
            // Together with the null check this refuses records without data bytes.
            if (hsl.Data.Length == 0) return false;

            // <<2>> 
            long addrWrite = (uint)((addrHighU16 << 16) + hsl.AddrU16);
            // The shift is done in int, and the cast to uint restores the full value when the
            // upper half is 0x8000 or more. Example: upper half 0x0800, record address 0x0090 and
            // Begin 0x08000080 give addrWrite 0x08000090 and offset 0x10.
            long indexDest = addrWrite - addrMinus;

            // <<3>> 
            if (indexDest < 0)
            {
                // A negative offset means the record lies below Begin, as when records are not in
                // ascending order; the addresses go to the debug output before failing.
                Debug.Print("");
                Debug.Print(string.Format("addrWrite = 0x{0}", Convert.ToString(addrWrite, 16).ToUpper().PadLeft(8, '0')));
                Debug.Print(string.Format("addrMinus = 0x{0}", Convert.ToString(addrMinus, 16).ToUpper().PadLeft(8, '0')));
                Debug.Print(string.Format("indexDest = 0x{0}", Convert.ToString(indexDest, 16).ToUpper().PadLeft(8, '0')));
                return false;
            }

            // <<4>> 
            if (indexDest + hsl.Data.Length > barr.Length) return false;

            // <<5>> 
            Array.Copy(hsl.Data, 0, barr, indexDest, hsl.Data.Length);

            return true;
        }
    }
}
