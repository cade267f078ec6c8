/*
 * Decodes UTF-8 byte ranges from one shared byte array into strings on first request, and keeps
 * each result in a parallel string array so later requests skip decoding. Each numbered accessor
 * checks its slot in CachedStrings. Only when that slot is null does it call DecodeUtf8 with its
 * index, a byte offset and a byte count; DecodeUtf8 decodes that range, stores the string in the
 * slot and returns it. Both arrays are static state shared by all accessors, and both must be
 * assigned before the first accessor runs. The byte ranges sit end to end: each offset equals the
 * previous offset plus the previous count, from 0 up to 10370.
 */
using System.Text;
using System.Runtime.InteropServices;

namespace App.Text
{ 
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    internal partial class StringTable
    {
        /// <summary>
        /// Holds the encoded bytes of all entries back to back, with no separators or length
        /// prefixes; accessors find their text only by offset and count. The last range ends at
        /// 10368 + 2 = 10370, so the array must hold at least 10370 bytes. Replacing its contents
        /// after slots are filled does not refresh strings that are already cached.
        /// </summary>
        internal static byte[] Utf8Data;

        /// <summary>
        /// Holds one slot per accessor, indexed 0 through 374, so it needs at least 375 elements. A
        /// null slot means the entry has not been decoded yet. Any non-null value, including an
        /// empty string, is returned as is without reading Utf8Data again. Clearing a slot back to
        /// null makes the next call decode it afresh.
        /// </summary>
        internal static string[] CachedStrings;

        /// <summary>
        /// Decodes count bytes starting at offset, caches the result under index and returns it.
        /// All three numbers come from the caller, and nothing here checks that index belongs to
        /// that byte range. An accessor that passed another entry's index would overwrite that
        /// entry's slot with the wrong text.
        /// </summary>
        private static string DecodeUtf8(int index, int offset, int count)
        {
            // Encoding.UTF8 replaces malformed byte sequences with U+FFFD instead of throwing. The
            // count is in bytes, not characters: a 3-byte range holding one three-byte sequence
            // gives a string of Length 1. If Utf8Data is null, or offset plus count runs past its
            // end, GetString throws, nothing is stored, and the next call tries again.
            string value = Encoding.UTF8.GetString(StringTable.Utf8Data, offset, count);
            // Storing the string before returning it is what lets later calls skip decoding. If
            // two threads find the same slot empty at once, both decode and both write. Each gets
            // its own string with the same text, and the slot keeps whichever write lands last.
            StringTable.CachedStrings[index] = value;
            // Returns the instance decoded by this call. Another thread may replace the slot in
            // the meantime, but only with an equal string.
            return value;
        }

        /// <summary>
        /// Entry 0 covers bytes 0 through 26, which is offset 0 plus 27 bytes. Entry 1 starts at
        /// 27, exactly where this range ends.
        /// </summary>
        public static string CachedString0()
        {
            // The ?? operator makes a filled slot the fast path, returning without calling
            // DecodeUtf8. If CachedStrings is null this throws NullReferenceException, and if it
            // has no element 0 it throws IndexOutOfRangeException, both before any decoding.
            return StringTable.CachedStrings[0] ?? StringTable.DecodeUtf8(0, 0, 27);
        }

        public static string CachedString1()
        {
            // Offset 27 is 0 + 27, entry 0's offset plus its length. The same running sum fixes
            // every offset below, so lengthening or shortening one entry's bytes shifts the
            // offsets of all later entries.
            return StringTable.CachedStrings[1] ?? StringTable.DecodeUtf8(1, 27, 15);
        }

        public static string CachedString2()
        {
            // 27 + 15 = 42, so entry 2 reads bytes 42 through 58.
            return StringTable.CachedStrings[2] ?? StringTable.DecodeUtf8(2, 42, 17);
        }

        public static string CachedString3()
        {
            // Entry 3 reads bytes 59, 60 and 61; 59 is entry 2's offset 42 plus its count 17.
            return StringTable.CachedStrings[3] ?? StringTable.DecodeUtf8(3, 59, 3);
        }

        public static string CachedString4()
        {
            // A two-byte range, bytes 62 and 63, can decode to two one-byte characters or to one
            // two-byte UTF-8 character, so the resulting Length can be 2 or 1.
            return StringTable.CachedStrings[4] ?? StringTable.DecodeUtf8(4, 62, 2);
        }

        public static string CachedString5()
        {
            return StringTable.CachedStrings[5] ?? StringTable.DecodeUtf8(5, 64, 16);
        }

        public static string CachedString6()
        {
            // Entries 5 and 6 are both 16 bytes long. Entry 6 starts at 80 = 64 + 16, and the next
            // entry starts at 96.
            return StringTable.CachedStrings[6] ?? StringTable.DecodeUtf8(6, 80, 16);
        }

        public static string CachedString7()
        {
            return StringTable.CachedStrings[7] ?? StringTable.DecodeUtf8(7, 96, 15);
        }

        public static string CachedString8()
        {
            // Entry 8 spans bytes 111 through 131; 111 + 21 = 132, which is where entry 9 begins.
            return StringTable.CachedStrings[8] ?? StringTable.DecodeUtf8(8, 111, 21);
        }

        public static string CachedString9()
        {
            return StringTable.CachedStrings[9] ?? StringTable.DecodeUtf8(9, 132, 17);
        }

        public static string CachedString10()
        {
            return StringTable.CachedStrings[10] ?? StringTable.DecodeUtf8(10, 149, 8);
        }

        public static string CachedString11()
        {
            // Entry 11 reads 6 bytes from 157 to 162, directly after entry 10's range 149 + 8.
            return StringTable.CachedStrings[11] ?? StringTable.DecodeUtf8(11, 157, 6);
        }

        public static string CachedString12()
        {
            return StringTable.CachedStrings[12] ?? StringTable.DecodeUtf8(12, 163, 7);
        }

        public static string CachedString13()
        {
            // Entry 13 is 47 bytes long; 170 + 47 = 217, the offset of entry 14.
            return StringTable.CachedStrings[13] ?? StringTable.DecodeUtf8(13, 170, 47);
        }

        public static string CachedString14()
        {
            return StringTable.CachedStrings[14] ?? StringTable.DecodeUtf8(14, 217, 11);
        }

        public static string CachedString15()
        {
            return StringTable.CachedStrings[15] ?? StringTable.DecodeUtf8(15, 228, 3);
        }

        public static string CachedString16()
        {
            // 231 + 27 = 258, the start of entry 17. Both 27-byte ranges here and at entry 0 are
            // decoded independently into their own slots.
            return StringTable.CachedStrings[16] ?? StringTable.DecodeUtf8(16, 231, 27);
        }

        public static string CachedString17()
        {
            return StringTable.CachedStrings[17] ?? StringTable.DecodeUtf8(17, 258, 25);
        }

        public static string CachedString18()
        {
            return StringTable.CachedStrings[18] ?? StringTable.DecodeUtf8(18, 283, 14);
        }

        public static string CachedString19()
        {
            return StringTable.CachedStrings[19] ?? StringTable.DecodeUtf8(19, 297, 19);
        }

        public static string CachedString20()
        {
            return StringTable.CachedStrings[20] ?? StringTable.DecodeUtf8(20, 316, 13);
        }

        public static string CachedString21()
        {
            // This 60-byte range, 329 through 388, is decoded in a single GetString call like the
            // short ones. The cost grows with the byte count but is paid once while the slot stays
            // filled.
            return StringTable.CachedStrings[21] ?? StringTable.DecodeUtf8(21, 329, 60);
        }

        public static string CachedString22()
        {
            return StringTable.CachedStrings[22] ?? StringTable.DecodeUtf8(22, 389, 57);
        }

        public static string CachedString23()
        {
            return StringTable.CachedStrings[23] ?? StringTable.DecodeUtf8(23, 446, 10);
        }

        public static string CachedString24()
        {
            return StringTable.CachedStrings[24] ?? StringTable.DecodeUtf8(24, 456, 6);
        }

        public static string CachedString25()
        {
            return StringTable.CachedStrings[25] ?? StringTable.DecodeUtf8(25, 462, 13);
        }

        public static string CachedString26()
        {
            return StringTable.CachedStrings[26] ?? StringTable.DecodeUtf8(26, 475, 44);
        }

        public static string CachedString27()
        {
            // Entry 27 covers 519 through 574; 519 + 56 = 575, where entry 28 starts.
            return StringTable.CachedStrings[27] ?? StringTable.DecodeUtf8(27, 519, 56);
        }

        public static string CachedString28()
        {
            return StringTable.CachedStrings[28] ?? StringTable.DecodeUtf8(28, 575, 44);
        }

        public static string CachedString29()
        {
            return StringTable.CachedStrings[29] ?? StringTable.DecodeUtf8(29, 619, 59);
        }

        public static string CachedString30()
        {
            return StringTable.CachedStrings[30] ?? StringTable.DecodeUtf8(30, 678, 20);
        }

        public static string CachedString31()
        {
            return StringTable.CachedStrings[31] ?? StringTable.DecodeUtf8(31, 698, 19);
        }

        public static string CachedString32()
        {
            return StringTable.CachedStrings[32] ?? StringTable.DecodeUtf8(32, 717, 38);
        }

        public static string CachedString33()
        {
            return StringTable.CachedStrings[33] ?? StringTable.DecodeUtf8(33, 755, 27);
        }

        public static string CachedString34()
        {
            return StringTable.CachedStrings[34] ?? StringTable.DecodeUtf8(34, 782, 23);
        }

        public static string CachedString35()
        {
            // Entry 35 is 2 bytes, 805 and 806, following entry 34 at 782 + 23 = 805.
            return StringTable.CachedStrings[35] ?? StringTable.DecodeUtf8(35, 805, 2);
        }

        public static string CachedString36()
        {
            return StringTable.CachedStrings[36] ?? StringTable.DecodeUtf8(36, 807, 6);
        }

        public static string CachedString37()
        {
            return StringTable.CachedStrings[37] ?? StringTable.DecodeUtf8(37, 813, 4);
        }

        public static string CachedString38()
        {
            return StringTable.CachedStrings[38] ?? StringTable.DecodeUtf8(38, 817, 26);
        }

        public static string CachedString39()
        {
            // The 4-byte range 843 to 846 may decode to anywhere from 1 to 4 characters, depending
            // on how many bytes each UTF-8 sequence uses.
            return StringTable.CachedStrings[39] ?? StringTable.DecodeUtf8(39, 843, 4);
        }

        public static string CachedString40()
        {
            return StringTable.CachedStrings[40] ?? StringTable.DecodeUtf8(40, 847, 39);
        }

        public static string CachedString41()
        {
            // At 115 bytes, entry 41 runs from 886 through 1000, and entry 42 starts at 1001.
            return StringTable.CachedStrings[41] ?? StringTable.DecodeUtf8(41, 886, 115);
        }

        public static string CachedString42()
        {
            return StringTable.CachedStrings[42] ?? StringTable.DecodeUtf8(42, 1001, 30);
        }

        public static string CachedString43()
        {
            return StringTable.CachedStrings[43] ?? StringTable.DecodeUtf8(43, 1031, 29);
        }

        public static string CachedString44()
        {
            // Entry 44 is also 115 bytes, 1060 through 1174; 1060 + 115 = 1175, the offset of
            // entry 45.
            return StringTable.CachedStrings[44] ?? StringTable.DecodeUtf8(44, 1060, 115);
        }

        public static string CachedString45()
        {
            return StringTable.CachedStrings[45] ?? StringTable.DecodeUtf8(45, 1175, 50);
        }

        public static string CachedString46()
        {
            return StringTable.CachedStrings[46] ?? StringTable.DecodeUtf8(46, 1225, 32);
        }

        public static string CachedString47()
        {
            return StringTable.CachedStrings[47] ?? StringTable.DecodeUtf8(47, 1257, 47);
        }

        public static string CachedString48()
        {
            // 1304 + 26 = 1330, the start of entry 49. If Utf8Data were shorter than 1330 bytes,
            // this call would throw instead of caching.
            return StringTable.CachedStrings[48] ?? StringTable.DecodeUtf8(48, 1304, 26);
        }

        public static string CachedString49()
        {
            return StringTable.CachedStrings[49] ?? StringTable.DecodeUtf8(49, 1330, 44);
        }

        public static string CachedString50()
        {
            return StringTable.CachedStrings[50] ?? StringTable.DecodeUtf8(50, 1374, 26);
        }

        public static string CachedString51()
        {
            return StringTable.CachedStrings[51] ?? StringTable.DecodeUtf8(51, 1400, 34);
        }

        public static string CachedString52()
        {
            return StringTable.CachedStrings[52] ?? StringTable.DecodeUtf8(52, 1434, 23);
        }

        public static string CachedString53()
        {
            return StringTable.CachedStrings[53] ?? StringTable.DecodeUtf8(53, 1457, 6);
        }

        public static string CachedString54()
        {
            // Entry 54 reads bytes 1463 and 1464, directly after entry 53's 6 bytes starting at
            // 1457.
            return StringTable.CachedStrings[54] ?? StringTable.DecodeUtf8(54, 1463, 2);
        }

        public static string CachedString55()
        {
            return StringTable.CachedStrings[55] ?? StringTable.DecodeUtf8(55, 1465, 4);
        }

        public static string CachedString56()
        {
            return StringTable.CachedStrings[56] ?? StringTable.DecodeUtf8(56, 1469, 48);
        }

        public static string CachedString57()
        {
            // Entry 57 spans 207 bytes, 1517 through 1723; 1517 + 207 = 1724, the offset of entry
            // 58.
            return StringTable.CachedStrings[57] ?? StringTable.DecodeUtf8(57, 1517, 207);
        }

        public static string CachedString58()
        {
            return StringTable.CachedStrings[58] ?? StringTable.DecodeUtf8(58, 1724, 19);
        }

        public static string CachedString59()
        {
            return StringTable.CachedStrings[59] ?? StringTable.DecodeUtf8(59, 1743, 61);
        }

        public static string CachedString60()
        {
            return StringTable.CachedStrings[60] ?? StringTable.DecodeUtf8(60, 1804, 37);
        }

        public static string CachedString61()
        {
            // Entry 61 reads 138 bytes from 1841, ending at 1978, so entry 62 starts at 1979.
            return StringTable.CachedStrings[61] ?? StringTable.DecodeUtf8(61, 1841, 138);
        }

        public static string CachedString62()
        {
            return StringTable.CachedStrings[62] ?? StringTable.DecodeUtf8(62, 1979, 22);
        }

        public static string CachedString63()
        {
            return StringTable.CachedStrings[63] ?? StringTable.DecodeUtf8(63, 2001, 10);
        }

        public static string CachedString64()
        {
            return StringTable.CachedStrings[64] ?? StringTable.DecodeUtf8(64, 2011, 79);
        }

        public static string CachedString65()
        {
            return StringTable.CachedStrings[65] ?? StringTable.DecodeUtf8(65, 2090, 34);
        }

        public static string CachedString66()
        {
            // 2124 + 80 = 2204, where entry 67 starts.
            return StringTable.CachedStrings[66] ?? StringTable.DecodeUtf8(66, 2124, 80);
        }

        public static string CachedString67()
        {
            return StringTable.CachedStrings[67] ?? StringTable.DecodeUtf8(67, 2204, 79);
        }

        public static string CachedString68()
        {
            return StringTable.CachedStrings[68] ?? StringTable.DecodeUtf8(68, 2283, 59);
        }

        public static string CachedString69()
        {
            return StringTable.CachedStrings[69] ?? StringTable.DecodeUtf8(69, 2342, 16);
        }

        public static string CachedString70()
        {
            // Entry 70 covers 2358 through 2450, 93 bytes, and entry 71 begins at 2451.
            return StringTable.CachedStrings[70] ?? StringTable.DecodeUtf8(70, 2358, 93);
        }

        public static string CachedString71()
        {
            return StringTable.CachedStrings[71] ?? StringTable.DecodeUtf8(71, 2451, 87);
        }

        public static string CachedString72()
        {
            return StringTable.CachedStrings[72] ?? StringTable.DecodeUtf8(72, 2538, 88);
        }

        public static string CachedString73()
        {
            // 2626 + 105 = 2731, the offset of entry 74.
            return StringTable.CachedStrings[73] ?? StringTable.DecodeUtf8(73, 2626, 105);
        }

        public static string CachedString74()
        {
            return StringTable.CachedStrings[74] ?? StringTable.DecodeUtf8(74, 2731, 67);
        }

        public static string CachedString75()
        {
            return StringTable.CachedStrings[75] ?? StringTable.DecodeUtf8(75, 2798, 56);
        }

        public static string CachedString76()
        {
            return StringTable.CachedStrings[76] ?? StringTable.DecodeUtf8(76, 2854, 57);
        }

        public static string CachedString77()
        {
            // Entry 77 reads 75 bytes, 2911 through 2985.
            return StringTable.CachedStrings[77] ?? StringTable.DecodeUtf8(77, 2911, 75);
        }

        public static string CachedString78()
        {
            return StringTable.CachedStrings[78] ?? StringTable.DecodeUtf8(78, 2986, 67);
        }

        public static string CachedString79()
        {
            return StringTable.CachedStrings[79] ?? StringTable.DecodeUtf8(79, 3053, 19);
        }

        public static string CachedString80()
        {
            return StringTable.CachedStrings[80] ?? StringTable.DecodeUtf8(80, 3072, 73);
        }

        public static string CachedString81()
        {
            // Entry 81 is 117 bytes long; 3145 + 117 = 3262, the start of entry 82.
            return StringTable.CachedStrings[81] ?? StringTable.DecodeUtf8(81, 3145, 117);
        }

        public static string CachedString82()
        {
            return StringTable.CachedStrings[82] ?? StringTable.DecodeUtf8(82, 3262, 97);
        }

        public static string CachedString83()
        {
            // Entry 83 reads 119 bytes from 3359, ending at 3477, so entry 84 starts at 3478.
            return StringTable.CachedStrings[83] ?? StringTable.DecodeUtf8(83, 3359, 119);
        }

        public static string CachedString84()
        {
            return StringTable.CachedStrings[84] ?? StringTable.DecodeUtf8(84, 3478, 102);
        }

        public static string CachedString85()
        {
            return StringTable.CachedStrings[85] ?? StringTable.DecodeUtf8(85, 3580, 67);
        }

        public static string CachedString86()
        {
            return StringTable.CachedStrings[86] ?? StringTable.DecodeUtf8(86, 3647, 113);
        }

        public static string CachedString87()
        {
            return StringTable.CachedStrings[87] ?? StringTable.DecodeUtf8(87, 3760, 61);
        }

        public static string CachedString88()
        {
            // Entry 88 is 2 bytes, 3821 and 3822; entry 89 then takes 4 bytes from 3823.
            return StringTable.CachedStrings[88] ?? StringTable.DecodeUtf8(88, 3821, 2);
        }

        public static string CachedString89()
        {
            return StringTable.CachedStrings[89] ?? StringTable.DecodeUtf8(89, 3823, 4);
        }

        public static string CachedString90()
        {
            return StringTable.CachedStrings[90] ?? StringTable.DecodeUtf8(90, 3827, 14);
        }

        public static string CachedString91()
        {
            return StringTable.CachedStrings[91] ?? StringTable.DecodeUtf8(91, 3841, 15);
        }

        public static string CachedString92()
        {
            return StringTable.CachedStrings[92] ?? StringTable.DecodeUtf8(92, 3856, 27);
        }

        public static string CachedString93()
        {
            // Entries 92 and 93 are both 27 bytes long. 3856 + 27 = 3883 is this entry's offset,
            // and it ends before 3910.
            return StringTable.CachedStrings[93] ?? StringTable.DecodeUtf8(93, 3883, 27);
        }

        public static string CachedString94()
        {
            return StringTable.CachedStrings[94] ?? StringTable.DecodeUtf8(94, 3910, 21);
        }

        public static string CachedString95()
        {
            return StringTable.CachedStrings[95] ?? StringTable.DecodeUtf8(95, 3931, 15);
        }

        public static string CachedString96()
        {
            return StringTable.CachedStrings[96] ?? StringTable.DecodeUtf8(96, 3946, 21);
        }

        public static string CachedString97()
        {
            return StringTable.CachedStrings[97] ?? StringTable.DecodeUtf8(97, 3967, 9);
        }

        public static string CachedString98()
        {
            return StringTable.CachedStrings[98] ?? StringTable.DecodeUtf8(98, 3976, 20);
        }

        public static string CachedString99()
        {
            // This range is a single byte, 3996. A byte below 0x80 decodes to one character. A
            // lone byte of 0x80 or above is not valid UTF-8 on its own and comes back as U+FFFD.
            return StringTable.CachedStrings[99] ?? StringTable.DecodeUtf8(99, 3996, 1);
        }

        public static string CachedString100()
        {
            // Entry 100 starts at 3997, just after entry 99's one byte, and ends at 4008.
            return StringTable.CachedStrings[100] ?? StringTable.DecodeUtf8(100, 3997, 12);
        }

        public static string CachedString101()
        {
            return StringTable.CachedStrings[101] ?? StringTable.DecodeUtf8(101, 4009, 7);
        }

        public static string CachedString102()
        {
            return StringTable.CachedStrings[102] ?? StringTable.DecodeUtf8(102, 4016, 14);
        }

        public static string CachedString103()
        {
            return StringTable.CachedStrings[103] ?? StringTable.DecodeUtf8(103, 4030, 17);
        }

        public static string CachedString104()
        {
            return StringTable.CachedStrings[104] ?? StringTable.DecodeUtf8(104, 4047, 2);
        }

        public static string CachedString105()
        {
            // Entry 105 is the single byte at 4049, between entry 104's two bytes at 4047 and
            // entry 106 at 4050.
            return StringTable.CachedStrings[105] ?? StringTable.DecodeUtf8(105, 4049, 1);
        }

        public static string CachedString106()
        {
            return StringTable.CachedStrings[106] ?? StringTable.DecodeUtf8(106, 4050, 8);
        }

        public static string CachedString107()
        {
            return StringTable.CachedStrings[107] ?? StringTable.DecodeUtf8(107, 4058, 2);
        }

        public static string CachedString108()
        {
            // Entry 108 is one byte at 4060, so entry 109 starts at 4061.
            return StringTable.CachedStrings[108] ?? StringTable.DecodeUtf8(108, 4060, 1);
        }

        public static string CachedString109()
        {
            return StringTable.CachedStrings[109] ?? StringTable.DecodeUtf8(109, 4061, 3);
        }

        public static string CachedString110()
        {
            return StringTable.CachedStrings[110] ?? StringTable.DecodeUtf8(110, 4064, 24);
        }

        public static string CachedString111()
        {
            return StringTable.CachedStrings[111] ?? StringTable.DecodeUtf8(111, 4088, 65);
        }

        public static string CachedString112()
        {
            // Entry 112 covers exactly 100 bytes, 4153 through 4252.
            return StringTable.CachedStrings[112] ?? StringTable.DecodeUtf8(112, 4153, 100);
        }

        public static string CachedString113()
        {
            return StringTable.CachedStrings[113] ?? StringTable.DecodeUtf8(113, 4253, 13);
        }

        public static string CachedString114()
        {
            return StringTable.CachedStrings[114] ?? StringTable.DecodeUtf8(114, 4266, 4);
        }

        public static string CachedString115()
        {
            return StringTable.CachedStrings[115] ?? StringTable.DecodeUtf8(115, 4270, 15);
        }

        public static string CachedString116()
        {
            return StringTable.CachedStrings[116] ?? StringTable.DecodeUtf8(116, 4285, 9);
        }

        public static string CachedString117()
        {
            return StringTable.CachedStrings[117] ?? StringTable.DecodeUtf8(117, 4294, 10);
        }

        public static string CachedString118()
        {
            return StringTable.CachedStrings[118] ?? StringTable.DecodeUtf8(118, 4304, 2);
        }

        public static string CachedString119()
        {
            // 4306 + 4 = 4310, the offset of entry 120.
            return StringTable.CachedStrings[119] ?? StringTable.DecodeUtf8(119, 4306, 4);
        }

        public static string CachedString120()
        {
            return StringTable.CachedStrings[120] ?? StringTable.DecodeUtf8(120, 4310, 10);
        }

        public static string CachedString121()
        {
            return StringTable.CachedStrings[121] ?? StringTable.DecodeUtf8(121, 4320, 14);
        }

        public static string CachedString122()
        {
            // Entry 122 is the single byte at 4334, ending where entry 123's range starts.
            return StringTable.CachedStrings[122] ?? StringTable.DecodeUtf8(122, 4334, 1);
        }

        public static string CachedString123()
        {
            // A count of 0 makes GetString return an empty string. That string is non-null, so it
            // is cached and later calls return it without decoding. Offset 4335 must still lie
            // within Utf8Data; with a count of 0, an offset equal to the array's length is
            // accepted.
            return StringTable.CachedStrings[123] ?? StringTable.DecodeUtf8(123, 4335, 0);
        }

        public static string CachedString124()
        {
            // Entry 124 shares offset 4335 with entry 123, because a zero-length range moves the
            // running sum by nothing; it then reads 4335 through 4341.
            return StringTable.CachedStrings[124] ?? StringTable.DecodeUtf8(124, 4335, 7);
        }

        public static string CachedString125()
        {
            return StringTable.CachedStrings[125] ?? StringTable.DecodeUtf8(125, 4342, 9);
        }

        public static string CachedString126()
        {
            // 4351 + 44 = 4395, the start of entry 127.
            return StringTable.CachedStrings[126] ?? StringTable.DecodeUtf8(126, 4351, 44);
        }

        public static string CachedString127()
        {
            return StringTable.CachedStrings[127] ?? StringTable.DecodeUtf8(127, 4395, 4);
        }

        public static string CachedString128()
        {
            return StringTable.CachedStrings[128] ?? StringTable.DecodeUtf8(128, 4399, 7);
        }

        public static string CachedString129()
        {
            return StringTable.CachedStrings[129] ?? StringTable.DecodeUtf8(129, 4406, 10);
        }

        public static string CachedString130()
        {
            return StringTable.CachedStrings[130] ?? StringTable.DecodeUtf8(130, 4416, 11);
        }

        public static string CachedString131()
        {
            return StringTable.CachedStrings[131] ?? StringTable.DecodeUtf8(131, 4427, 7);
        }

        public static string CachedString132()
        {
            return StringTable.CachedStrings[132] ?? StringTable.DecodeUtf8(132, 4434, 6);
        }

        public static string CachedString133()
        {
            return StringTable.CachedStrings[133] ?? StringTable.DecodeUtf8(133, 4440, 5);
        }

        public static string CachedString134()
        {
            return StringTable.CachedStrings[134] ?? StringTable.DecodeUtf8(134, 4445, 4);
        }

        public static string CachedString135()
        {
            return StringTable.CachedStrings[135] ?? StringTable.DecodeUtf8(135, 4449, 5);
        }

        public static string CachedString136()
        {
            return StringTable.CachedStrings[136] ?? StringTable.DecodeUtf8(136, 4454, 6);
        }

        public static string CachedString137()
        {
            return StringTable.CachedStrings[137] ?? StringTable.DecodeUtf8(137, 4460, 11);
        }

        public static string CachedString138()
        {
            // Entry 138 spans 95 bytes, 4471 through 4565.
            return StringTable.CachedStrings[138] ?? StringTable.DecodeUtf8(138, 4471, 95);
        }

        public static string CachedString139()
        {
            return StringTable.CachedStrings[139] ?? StringTable.DecodeUtf8(139, 4566, 83);
        }

        public static string CachedString140()
        {
            return StringTable.CachedStrings[140] ?? StringTable.DecodeUtf8(140, 4649, 96);
        }

        public static string CachedString141()
        {
            return StringTable.CachedStrings[141] ?? StringTable.DecodeUtf8(141, 4745, 26);
        }

        public static string CachedString142()
        {
            // Entry 142 reads 97 bytes from 4771; 4771 + 97 = 4868, where entry 143 starts.
            return StringTable.CachedStrings[142] ?? StringTable.DecodeUtf8(142, 4771, 97);
        }

        public static string CachedString143()
        {
            return StringTable.CachedStrings[143] ?? StringTable.DecodeUtf8(143, 4868, 5);
        }

        public static string CachedString144()
        {
            return StringTable.CachedStrings[144] ?? StringTable.DecodeUtf8(144, 4873, 9);
        }

        public static string CachedString145()
        {
            return StringTable.CachedStrings[145] ?? StringTable.DecodeUtf8(145, 4882, 19);
        }

        public static string CachedString146()
        {
            return StringTable.CachedStrings[146] ?? StringTable.DecodeUtf8(146, 4901, 7);
        }

        public static string CachedString147()
        {
            return StringTable.CachedStrings[147] ?? StringTable.DecodeUtf8(147, 4908, 93);
        }

        public static string CachedString148()
        {
            // Entry 148 covers 124 bytes, 5001 through 5124.
            return StringTable.CachedStrings[148] ?? StringTable.DecodeUtf8(148, 5001, 124);
        }

        public static string CachedString149()
        {
            return StringTable.CachedStrings[149] ?? StringTable.DecodeUtf8(149, 5125, 72);
        }

        public static string CachedString150()
        {
            return StringTable.CachedStrings[150] ?? StringTable.DecodeUtf8(150, 5197, 10);
        }

        public static string CachedString151()
        {
            // Entry 151 is 161 bytes long, 5207 through 5367, and entry 152 begins at 5368.
            return StringTable.CachedStrings[151] ?? StringTable.DecodeUtf8(151, 5207, 161);
        }

        public static string CachedString152()
        {
            return StringTable.CachedStrings[152] ?? StringTable.DecodeUtf8(152, 5368, 62);
        }

        public static string CachedString153()
        {
            return StringTable.CachedStrings[153] ?? StringTable.DecodeUtf8(153, 5430, 54);
        }

        public static string CachedString154()
        {
            return StringTable.CachedStrings[154] ?? StringTable.DecodeUtf8(154, 5484, 8);
        }

        public static string CachedString155()
        {
            return StringTable.CachedStrings[155] ?? StringTable.DecodeUtf8(155, 5492, 4);
        }

        public static string CachedString156()
        {
            return StringTable.CachedStrings[156] ?? StringTable.DecodeUtf8(156, 5496, 4);
        }

        public static string CachedString157()
        {
            return StringTable.CachedStrings[157] ?? StringTable.DecodeUtf8(157, 5500, 3);
        }

        public static string CachedString158()
        {
            return StringTable.CachedStrings[158] ?? StringTable.DecodeUtf8(158, 5503, 5);
        }

        public static string CachedString159()
        {
            // Entry 159 reads 158 bytes from 5508, ending at 5665; entry 160 starts at 5666.
            return StringTable.CachedStrings[159] ?? StringTable.DecodeUtf8(159, 5508, 158);
        }

        public static string CachedString160()
        {
            return StringTable.CachedStrings[160] ?? StringTable.DecodeUtf8(160, 5666, 2);
        }

        public static string CachedString161()
        {
            return StringTable.CachedStrings[161] ?? StringTable.DecodeUtf8(161, 5668, 6);
        }

        public static string CachedString162()
        {
            return StringTable.CachedStrings[162] ?? StringTable.DecodeUtf8(162, 5674, 11);
        }

        public static string CachedString163()
        {
            return StringTable.CachedStrings[163] ?? StringTable.DecodeUtf8(163, 5685, 3);
        }

        public static string CachedString164()
        {
            return StringTable.CachedStrings[164] ?? StringTable.DecodeUtf8(164, 5688, 9);
        }

        public static string CachedString165()
        {
            return StringTable.CachedStrings[165] ?? StringTable.DecodeUtf8(165, 5697, 13);
        }

        public static string CachedString166()
        {
            return StringTable.CachedStrings[166] ?? StringTable.DecodeUtf8(166, 5710, 9);
        }

        public static string CachedString167()
        {
            return StringTable.CachedStrings[167] ?? StringTable.DecodeUtf8(167, 5719, 9);
        }

        public static string CachedString168()
        {
            return StringTable.CachedStrings[168] ?? StringTable.DecodeUtf8(168, 5728, 28);
        }

        public static string CachedString169()
        {
            return StringTable.CachedStrings[169] ?? StringTable.DecodeUtf8(169, 5756, 76);
        }

        public static string CachedString170()
        {
            // 5832 + 99 = 5931, the offset of entry 171.
            return StringTable.CachedStrings[170] ?? StringTable.DecodeUtf8(170, 5832, 99);
        }

        public static string CachedString171()
        {
            return StringTable.CachedStrings[171] ?? StringTable.DecodeUtf8(171, 5931, 12);
        }

        public static string CachedString172()
        {
            // Entry 172 is one byte at 5943, followed by entry 173 at 5944.
            return StringTable.CachedStrings[172] ?? StringTable.DecodeUtf8(172, 5943, 1);
        }

        public static string CachedString173()
        {
            return StringTable.CachedStrings[173] ?? StringTable.DecodeUtf8(173, 5944, 12);
        }

        public static string CachedString174()
        {
            return StringTable.CachedStrings[174] ?? StringTable.DecodeUtf8(174, 5956, 5);
        }

        public static string CachedString175()
        {
            return StringTable.CachedStrings[175] ?? StringTable.DecodeUtf8(175, 5961, 24);
        }

        public static string CachedString176()
        {
            return StringTable.CachedStrings[176] ?? StringTable.DecodeUtf8(176, 5985, 11);
        }

        public static string CachedString177()
        {
            return StringTable.CachedStrings[177] ?? StringTable.DecodeUtf8(177, 5996, 11);
        }

        public static string CachedString178()
        {
            return StringTable.CachedStrings[178] ?? StringTable.DecodeUtf8(178, 6007, 4);
        }

        public static string CachedString179()
        {
            // Entries 179 and 180 are single bytes at 6011 and 6012. Each has its own slot, so
            // equal bytes still produce two separate cached strings.
            return StringTable.CachedStrings[179] ?? StringTable.DecodeUtf8(179, 6011, 1);
        }

        public static string CachedString180()
        {
            return StringTable.CachedStrings[180] ?? StringTable.DecodeUtf8(180, 6012, 1);
        }

        public static string CachedString181()
        {
            return StringTable.CachedStrings[181] ?? StringTable.DecodeUtf8(181, 6013, 25);
        }

        public static string CachedString182()
        {
            return StringTable.CachedStrings[182] ?? StringTable.DecodeUtf8(182, 6038, 32);
        }

        public static string CachedString183()
        {
            return StringTable.CachedStrings[183] ?? StringTable.DecodeUtf8(183, 6070, 2);
        }

        public static string CachedString184()
        {
            // Entries 184 and 185 are single bytes at 6072 and 6073; entry 186 then starts at
            // 6074.
            return StringTable.CachedStrings[184] ?? StringTable.DecodeUtf8(184, 6072, 1);
        }

        public static string CachedString185()
        {
            return StringTable.CachedStrings[185] ?? StringTable.DecodeUtf8(185, 6073, 1);
        }

        public static string CachedString186()
        {
            return StringTable.CachedStrings[186] ?? StringTable.DecodeUtf8(186, 6074, 75);
        }

        public static string CachedString187()
        {
            return StringTable.CachedStrings[187] ?? StringTable.DecodeUtf8(187, 6149, 9);
        }

        public static string CachedString188()
        {
            return StringTable.CachedStrings[188] ?? StringTable.DecodeUtf8(188, 6158, 11);
        }

        public static string CachedString189()
        {
            return StringTable.CachedStrings[189] ?? StringTable.DecodeUtf8(189, 6169, 45);
        }

        public static string CachedString190()
        {
            return StringTable.CachedStrings[190] ?? StringTable.DecodeUtf8(190, 6214, 17);
        }

        public static string CachedString191()
        {
            return StringTable.CachedStrings[191] ?? StringTable.DecodeUtf8(191, 6231, 3);
        }

        public static string CachedString192()
        {
            return StringTable.CachedStrings[192] ?? StringTable.DecodeUtf8(192, 6234, 9);
        }

        public static string CachedString193()
        {
            return StringTable.CachedStrings[193] ?? StringTable.DecodeUtf8(193, 6243, 7);
        }

        public static string CachedString194()
        {
            return StringTable.CachedStrings[194] ?? StringTable.DecodeUtf8(194, 6250, 7);
        }

        public static string CachedString195()
        {
            // Entry 195 has the largest range in the table, 438 bytes from 6257 through 6694. Its
            // first call does the most decoding work of any accessor.
            return StringTable.CachedStrings[195] ?? StringTable.DecodeUtf8(195, 6257, 438);
        }

        public static string CachedString196()
        {
            // 6257 + 438 = 6695, the offset of this entry, which then runs 124 bytes to 6818.
            return StringTable.CachedStrings[196] ?? StringTable.DecodeUtf8(196, 6695, 124);
        }

        public static string CachedString197()
        {
            // Entry 197 is the single byte at 6819, right after entry 196 ends.
            return StringTable.CachedStrings[197] ?? StringTable.DecodeUtf8(197, 6819, 1);
        }

        public static string CachedString198()
        {
            return StringTable.CachedStrings[198] ?? StringTable.DecodeUtf8(198, 6820, 2);
        }

        public static string CachedString199()
        {
            return StringTable.CachedStrings[199] ?? StringTable.DecodeUtf8(199, 6822, 3);
        }

        public static string CachedString200()
        {
            // Entry 200 covers 77 bytes, 6825 through 6901.
            return StringTable.CachedStrings[200] ?? StringTable.DecodeUtf8(200, 6825, 77);
        }

        public static string CachedString201()
        {
            return StringTable.CachedStrings[201] ?? StringTable.DecodeUtf8(201, 6902, 33);
        }

        public static string CachedString202()
        {
            return StringTable.CachedStrings[202] ?? StringTable.DecodeUtf8(202, 6935, 15);
        }

        public static string CachedString203()
        {
            return StringTable.CachedStrings[203] ?? StringTable.DecodeUtf8(203, 6950, 4);
        }

        public static string CachedString204()
        {
            return StringTable.CachedStrings[204] ?? StringTable.DecodeUtf8(204, 6954, 4);
        }

        public static string CachedString205()
        {
            return StringTable.CachedStrings[205] ?? StringTable.DecodeUtf8(205, 6958, 46);
        }

        public static string CachedString206()
        {
            return StringTable.CachedStrings[206] ?? StringTable.DecodeUtf8(206, 7004, 16);
        }

        public static string CachedString207()
        {
            return StringTable.CachedStrings[207] ?? StringTable.DecodeUtf8(207, 7020, 14);
        }

        public static string CachedString208()
        {
            return StringTable.CachedStrings[208] ?? StringTable.DecodeUtf8(208, 7034, 42);
        }

        public static string CachedString209()
        {
            // Entry 209 reads 96 bytes, 7076 through 7171; entry 210 starts at 7172.
            return StringTable.CachedStrings[209] ?? StringTable.DecodeUtf8(209, 7076, 96);
        }

        public static string CachedString210()
        {
            return StringTable.CachedStrings[210] ?? StringTable.DecodeUtf8(210, 7172, 23);
        }

        public static string CachedString211()
        {
            return StringTable.CachedStrings[211] ?? StringTable.DecodeUtf8(211, 7195, 4);
        }

        public static string CachedString212()
        {
            return StringTable.CachedStrings[212] ?? StringTable.DecodeUtf8(212, 7199, 4);
        }

        public static string CachedString213()
        {
            return StringTable.CachedStrings[213] ?? StringTable.DecodeUtf8(213, 7203, 2);
        }

        public static string CachedString214()
        {
            return StringTable.CachedStrings[214] ?? StringTable.DecodeUtf8(214, 7205, 6);
        }

        public static string CachedString215()
        {
            return StringTable.CachedStrings[215] ?? StringTable.DecodeUtf8(215, 7211, 10);
        }

        public static string CachedString216()
        {
            return StringTable.CachedStrings[216] ?? StringTable.DecodeUtf8(216, 7221, 8);
        }

        public static string CachedString217()
        {
            return StringTable.CachedStrings[217] ?? StringTable.DecodeUtf8(217, 7229, 8);
        }

        public static string CachedString218()
        {
            // Entries 218, 219 and 220 are one byte each at 7237, 7238 and 7239. Each is decoded
            // and cached on its own.
            return StringTable.CachedStrings[218] ?? StringTable.DecodeUtf8(218, 7237, 1);
        }

        public static string CachedString219()
        {
            return StringTable.CachedStrings[219] ?? StringTable.DecodeUtf8(219, 7238, 1);
        }

        public static string CachedString220()
        {
            return StringTable.CachedStrings[220] ?? StringTable.DecodeUtf8(220, 7239, 1);
        }

        public static string CachedString221()
        {
            // 7239 + 1 = 7240, so entry 221 starts right after the last of the three single-byte
            // entries.
            return StringTable.CachedStrings[221] ?? StringTable.DecodeUtf8(221, 7240, 2);
        }

        public static string CachedString222()
        {
            return StringTable.CachedStrings[222] ?? StringTable.DecodeUtf8(222, 7242, 6);
        }

        public static string CachedString223()
        {
            return StringTable.CachedStrings[223] ?? StringTable.DecodeUtf8(223, 7248, 6);
        }

        public static string CachedString224()
        {
            return StringTable.CachedStrings[224] ?? StringTable.DecodeUtf8(224, 7254, 8);
        }

        public static string CachedString225()
        {
            return StringTable.CachedStrings[225] ?? StringTable.DecodeUtf8(225, 7262, 12);
        }

        public static string CachedString226()
        {
            return StringTable.CachedStrings[226] ?? StringTable.DecodeUtf8(226, 7274, 2);
        }

        public static string CachedString227()
        {
            return StringTable.CachedStrings[227] ?? StringTable.DecodeUtf8(227, 7276, 6);
        }

        public static string CachedString228()
        {
            return StringTable.CachedStrings[228] ?? StringTable.DecodeUtf8(228, 7282, 5);
        }

        public static string CachedString229()
        {
            // Entry 229 is the single byte at 7287, between entry 228's five bytes and entry 230
            // at 7288.
            return StringTable.CachedStrings[229] ?? StringTable.DecodeUtf8(229, 7287, 1);
        }

        public static string CachedString230()
        {
            return StringTable.CachedStrings[230] ?? StringTable.DecodeUtf8(230, 7288, 3);
        }

        public static string CachedString231()
        {
            return StringTable.CachedStrings[231] ?? StringTable.DecodeUtf8(231, 7291, 3);
        }

        public static string CachedString232()
        {
            return StringTable.CachedStrings[232] ?? StringTable.DecodeUtf8(232, 7294, 1);
        }

        public static string CachedString233()
        {
            return StringTable.CachedStrings[233] ?? StringTable.DecodeUtf8(233, 7295, 6);
        }

        public static string CachedString234()
        {
            return StringTable.CachedStrings[234] ?? StringTable.DecodeUtf8(234, 7301, 6);
        }

        public static string CachedString235()
        {
            // Entry 235 is one byte at 7307; entry 236 starts at 7308.
            return StringTable.CachedStrings[235] ?? StringTable.DecodeUtf8(235, 7307, 1);
        }

        public static string CachedString236()
        {
            return StringTable.CachedStrings[236] ?? StringTable.DecodeUtf8(236, 7308, 6);
        }

        public static string CachedString237()
        {
            return StringTable.CachedStrings[237] ?? StringTable.DecodeUtf8(237, 7314, 3);
        }

        public static string CachedString238()
        {
            return StringTable.CachedStrings[238] ?? StringTable.DecodeUtf8(238, 7317, 1);
        }

        public static string CachedString239()
        {
            return StringTable.CachedStrings[239] ?? StringTable.DecodeUtf8(239, 7318, 6);
        }

        public static string CachedString240()
        {
            return StringTable.CachedStrings[240] ?? StringTable.DecodeUtf8(240, 7324, 9);
        }

        public static string CachedString241()
        {
            return StringTable.CachedStrings[241] ?? StringTable.DecodeUtf8(241, 7333, 1);
        }

        public static string CachedString242()
        {
            return StringTable.CachedStrings[242] ?? StringTable.DecodeUtf8(242, 7334, 6);
        }

        public static string CachedString243()
        {
            return StringTable.CachedStrings[243] ?? StringTable.DecodeUtf8(243, 7340, 6);
        }

        public static string CachedString244()
        {
            return StringTable.CachedStrings[244] ?? StringTable.DecodeUtf8(244, 7346, 6);
        }

        public static string CachedString245()
        {
            // Entry 245 is one byte at 7352, and entry 246 follows at 7353.
            return StringTable.CachedStrings[245] ?? StringTable.DecodeUtf8(245, 7352, 1);
        }

        public static string CachedString246()
        {
            return StringTable.CachedStrings[246] ?? StringTable.DecodeUtf8(246, 7353, 5);
        }

        public static string CachedString247()
        {
            return StringTable.CachedStrings[247] ?? StringTable.DecodeUtf8(247, 7358, 8);
        }

        public static string CachedString248()
        {
            return StringTable.CachedStrings[248] ?? StringTable.DecodeUtf8(248, 7366, 3);
        }

        public static string CachedString249()
        {
            // Entry 249 is one byte at 7369; 7369 + 1 = 7370, the offset of entry 250.
            return StringTable.CachedStrings[249] ?? StringTable.DecodeUtf8(249, 7369, 1);
        }

        public static string CachedString250()
        {
            return StringTable.CachedStrings[250] ?? StringTable.DecodeUtf8(250, 7370, 6);
        }

        public static string CachedString251()
        {
            return StringTable.CachedStrings[251] ?? StringTable.DecodeUtf8(251, 7376, 6);
        }

        public static string CachedString252()
        {
            return StringTable.CachedStrings[252] ?? StringTable.DecodeUtf8(252, 7382, 6);
        }

        public static string CachedString253()
        {
            return StringTable.CachedStrings[253] ?? StringTable.DecodeUtf8(253, 7388, 5);
        }

        public static string CachedString254()
        {
            return StringTable.CachedStrings[254] ?? StringTable.DecodeUtf8(254, 7393, 9);
        }

        public static string CachedString255()
        {
            return StringTable.CachedStrings[255] ?? StringTable.DecodeUtf8(255, 7402, 7);
        }

        public static string CachedString256()
        {
            return StringTable.CachedStrings[256] ?? StringTable.DecodeUtf8(256, 7409, 8);
        }

        public static string CachedString257()
        {
            // Entry 257 reads 12 bytes, 7417 through 7428.
            return StringTable.CachedStrings[257] ?? StringTable.DecodeUtf8(257, 7417, 12);
        }

        public static string CachedString258()
        {
            return StringTable.CachedStrings[258] ?? StringTable.DecodeUtf8(258, 7429, 6);
        }

        public static string CachedString259()
        {
            return StringTable.CachedStrings[259] ?? StringTable.DecodeUtf8(259, 7435, 7);
        }

        public static string CachedString260()
        {
            return StringTable.CachedStrings[260] ?? StringTable.DecodeUtf8(260, 7442, 5);
        }

        public static string CachedString261()
        {
            return StringTable.CachedStrings[261] ?? StringTable.DecodeUtf8(261, 7447, 12);
        }

        public static string CachedString262()
        {
            return StringTable.CachedStrings[262] ?? StringTable.DecodeUtf8(262, 7459, 14);
        }

        public static string CachedString263()
        {
            return StringTable.CachedStrings[263] ?? StringTable.DecodeUtf8(263, 7473, 18);
        }

        public static string CachedString264()
        {
            return StringTable.CachedStrings[264] ?? StringTable.DecodeUtf8(264, 7491, 5);
        }

        public static string CachedString265()
        {
            return StringTable.CachedStrings[265] ?? StringTable.DecodeUtf8(265, 7496, 3);
        }

        public static string CachedString266()
        {
            return StringTable.CachedStrings[266] ?? StringTable.DecodeUtf8(266, 7499, 15);
        }

        public static string CachedString267()
        {
            return StringTable.CachedStrings[267] ?? StringTable.DecodeUtf8(267, 7514, 9);
        }

        public static string CachedString268()
        {
            // 7523 + 45 = 7568, the start of entry 269.
            return StringTable.CachedStrings[268] ?? StringTable.DecodeUtf8(268, 7523, 45);
        }

        public static string CachedString269()
        {
            return StringTable.CachedStrings[269] ?? StringTable.DecodeUtf8(269, 7568, 25);
        }

        public static string CachedString270()
        {
            return StringTable.CachedStrings[270] ?? StringTable.DecodeUtf8(270, 7593, 16);
        }

        public static string CachedString271()
        {
            return StringTable.CachedStrings[271] ?? StringTable.DecodeUtf8(271, 7609, 7);
        }

        public static string CachedString272()
        {
            return StringTable.CachedStrings[272] ?? StringTable.DecodeUtf8(272, 7616, 12);
        }

        public static string CachedString273()
        {
            return StringTable.CachedStrings[273] ?? StringTable.DecodeUtf8(273, 7628, 12);
        }

        public static string CachedString274()
        {
            // Entry 274 is 84 bytes long, 7640 through 7723.
            return StringTable.CachedStrings[274] ?? StringTable.DecodeUtf8(274, 7640, 84);
        }

        public static string CachedString275()
        {
            return StringTable.CachedStrings[275] ?? StringTable.DecodeUtf8(275, 7724, 60);
        }

        public static string CachedString276()
        {
            // Entry 276 covers 123 bytes from 7784; 7784 + 123 = 7907, the offset of entry 277.
            return StringTable.CachedStrings[276] ?? StringTable.DecodeUtf8(276, 7784, 123);
        }

        public static string CachedString277()
        {
            return StringTable.CachedStrings[277] ?? StringTable.DecodeUtf8(277, 7907, 96);
        }

        public static string CachedString278()
        {
            return StringTable.CachedStrings[278] ?? StringTable.DecodeUtf8(278, 8003, 23);
        }

        public static string CachedString279()
        {
            return StringTable.CachedStrings[279] ?? StringTable.DecodeUtf8(279, 8026, 9);
        }

        public static string CachedString280()
        {
            // Entry 280 is one byte at 8035, followed by entry 281 at 8036.
            return StringTable.CachedStrings[280] ?? StringTable.DecodeUtf8(280, 8035, 1);
        }

        public static string CachedString281()
        {
            return StringTable.CachedStrings[281] ?? StringTable.DecodeUtf8(281, 8036, 8);
        }

        public static string CachedString282()
        {
            return StringTable.CachedStrings[282] ?? StringTable.DecodeUtf8(282, 8044, 16);
        }

        public static string CachedString283()
        {
            return StringTable.CachedStrings[283] ?? StringTable.DecodeUtf8(283, 8060, 5);
        }

        public static string CachedString284()
        {
            return StringTable.CachedStrings[284] ?? StringTable.DecodeUtf8(284, 8065, 8);
        }

        public static string CachedString285()
        {
            return StringTable.CachedStrings[285] ?? StringTable.DecodeUtf8(285, 8073, 9);
        }

        public static string CachedString286()
        {
            // Entry 286 reads 35 bytes, 8082 through 8116.
            return StringTable.CachedStrings[286] ?? StringTable.DecodeUtf8(286, 8082, 35);
        }

        public static string CachedString287()
        {
            return StringTable.CachedStrings[287] ?? StringTable.DecodeUtf8(287, 8117, 21);
        }

        public static string CachedString288()
        {
            return StringTable.CachedStrings[288] ?? StringTable.DecodeUtf8(288, 8138, 10);
        }

        public static string CachedString289()
        {
            return StringTable.CachedStrings[289] ?? StringTable.DecodeUtf8(289, 8148, 24);
        }

        public static string CachedString290()
        {
            return StringTable.CachedStrings[290] ?? StringTable.DecodeUtf8(290, 8172, 13);
        }

        public static string CachedString291()
        {
            return StringTable.CachedStrings[291] ?? StringTable.DecodeUtf8(291, 8185, 24);
        }

        public static string CachedString292()
        {
            return StringTable.CachedStrings[292] ?? StringTable.DecodeUtf8(292, 8209, 9);
        }

        public static string CachedString293()
        {
            return StringTable.CachedStrings[293] ?? StringTable.DecodeUtf8(293, 8218, 44);
        }

        public static string CachedString294()
        {
            return StringTable.CachedStrings[294] ?? StringTable.DecodeUtf8(294, 8262, 13);
        }

        public static string CachedString295()
        {
            return StringTable.CachedStrings[295] ?? StringTable.DecodeUtf8(295, 8275, 10);
        }

        public static string CachedString296()
        {
            return StringTable.CachedStrings[296] ?? StringTable.DecodeUtf8(296, 8285, 16);
        }

        public static string CachedString297()
        {
            return StringTable.CachedStrings[297] ?? StringTable.DecodeUtf8(297, 8301, 13);
        }

        public static string CachedString298()
        {
            return StringTable.CachedStrings[298] ?? StringTable.DecodeUtf8(298, 8314, 16);
        }

        public static string CachedString299()
        {
            // 8330 + 42 = 8372, where entry 300 starts.
            return StringTable.CachedStrings[299] ?? StringTable.DecodeUtf8(299, 8330, 42);
        }

        public static string CachedString300()
        {
            return StringTable.CachedStrings[300] ?? StringTable.DecodeUtf8(300, 8372, 4);
        }

        public static string CachedString301()
        {
            return StringTable.CachedStrings[301] ?? StringTable.DecodeUtf8(301, 8376, 12);
        }

        public static string CachedString302()
        {
            return StringTable.CachedStrings[302] ?? StringTable.DecodeUtf8(302, 8388, 9);
        }

        public static string CachedString303()
        {
            return StringTable.CachedStrings[303] ?? StringTable.DecodeUtf8(303, 8397, 18);
        }

        public static string CachedString304()
        {
            return StringTable.CachedStrings[304] ?? StringTable.DecodeUtf8(304, 8415, 10);
        }

        public static string CachedString305()
        {
            return StringTable.CachedStrings[305] ?? StringTable.DecodeUtf8(305, 8425, 5);
        }

        public static string CachedString306()
        {
            return StringTable.CachedStrings[306] ?? StringTable.DecodeUtf8(306, 8430, 27);
        }

        public static string CachedString307()
        {
            // Entry 307 is one byte at 8457; entry 308 then takes two bytes, 8458 and 8459.
            return StringTable.CachedStrings[307] ?? StringTable.DecodeUtf8(307, 8457, 1);
        }

        public static string CachedString308()
        {
            return StringTable.CachedStrings[308] ?? StringTable.DecodeUtf8(308, 8458, 2);
        }

        public static string CachedString309()
        {
            // Entry 309 spans 50 bytes, 8460 through 8509.
            return StringTable.CachedStrings[309] ?? StringTable.DecodeUtf8(309, 8460, 50);
        }

        public static string CachedString310()
        {
            return StringTable.CachedStrings[310] ?? StringTable.DecodeUtf8(310, 8510, 13);
        }

        public static string CachedString311()
        {
            return StringTable.CachedStrings[311] ?? StringTable.DecodeUtf8(311, 8523, 20);
        }

        public static string CachedString312()
        {
            return StringTable.CachedStrings[312] ?? StringTable.DecodeUtf8(312, 8543, 52);
        }

        public static string CachedString313()
        {
            return StringTable.CachedStrings[313] ?? StringTable.DecodeUtf8(313, 8595, 12);
        }

        public static string CachedString314()
        {
            return StringTable.CachedStrings[314] ?? StringTable.DecodeUtf8(314, 8607, 13);
        }

        public static string CachedString315()
        {
            return StringTable.CachedStrings[315] ?? StringTable.DecodeUtf8(315, 8620, 7);
        }

        public static string CachedString316()
        {
            // Entry 316 reads 93 bytes from 8627, ending at 8719.
            return StringTable.CachedStrings[316] ?? StringTable.DecodeUtf8(316, 8627, 93);
        }

        public static string CachedString317()
        {
            return StringTable.CachedStrings[317] ?? StringTable.DecodeUtf8(317, 8720, 9);
        }

        public static string CachedString318()
        {
            return StringTable.CachedStrings[318] ?? StringTable.DecodeUtf8(318, 8729, 14);
        }

        public static string CachedString319()
        {
            // Entry 319 is 105 bytes long; 8743 + 105 = 8848, the offset of entry 320.
            return StringTable.CachedStrings[319] ?? StringTable.DecodeUtf8(319, 8743, 105);
        }

        public static string CachedString320()
        {
            return StringTable.CachedStrings[320] ?? StringTable.DecodeUtf8(320, 8848, 3);
        }

        public static string CachedString321()
        {
            return StringTable.CachedStrings[321] ?? StringTable.DecodeUtf8(321, 8851, 3);
        }

        public static string CachedString322()
        {
            return StringTable.CachedStrings[322] ?? StringTable.DecodeUtf8(322, 8854, 5);
        }

        public static string CachedString323()
        {
            return StringTable.CachedStrings[323] ?? StringTable.DecodeUtf8(323, 8859, 87);
        }

        public static string CachedString324()
        {
            return StringTable.CachedStrings[324] ?? StringTable.DecodeUtf8(324, 8946, 78);
        }

        public static string CachedString325()
        {
            // Entry 325 is the single byte at 9024, right after entry 324 ends (8946 + 78).
            return StringTable.CachedStrings[325] ?? StringTable.DecodeUtf8(325, 9024, 1);
        }

        public static string CachedString326()
        {
            return StringTable.CachedStrings[326] ?? StringTable.DecodeUtf8(326, 9025, 18);
        }

        public static string CachedString327()
        {
            return StringTable.CachedStrings[327] ?? StringTable.DecodeUtf8(327, 9043, 4);
        }

        public static string CachedString328()
        {
            return StringTable.CachedStrings[328] ?? StringTable.DecodeUtf8(328, 9047, 7);
        }

        public static string CachedString329()
        {
            return StringTable.CachedStrings[329] ?? StringTable.DecodeUtf8(329, 9054, 7);
        }

        public static string CachedString330()
        {
            return StringTable.CachedStrings[330] ?? StringTable.DecodeUtf8(330, 9061, 7);
        }

        public static string CachedString331()
        {
            return StringTable.CachedStrings[331] ?? StringTable.DecodeUtf8(331, 9068, 13);
        }

        public static string CachedString332()
        {
            return StringTable.CachedStrings[332] ?? StringTable.DecodeUtf8(332, 9081, 16);
        }

        public static string CachedString333()
        {
            return StringTable.CachedStrings[333] ?? StringTable.DecodeUtf8(333, 9097, 60);
        }

        public static string CachedString334()
        {
            return StringTable.CachedStrings[334] ?? StringTable.DecodeUtf8(334, 9157, 62);
        }

        public static string CachedString335()
        {
            return StringTable.CachedStrings[335] ?? StringTable.DecodeUtf8(335, 9219, 20);
        }

        public static string CachedString336()
        {
            return StringTable.CachedStrings[336] ?? StringTable.DecodeUtf8(336, 9239, 14);
        }

        public static string CachedString337()
        {
            return StringTable.CachedStrings[337] ?? StringTable.DecodeUtf8(337, 9253, 87);
        }

        public static string CachedString338()
        {
            return StringTable.CachedStrings[338] ?? StringTable.DecodeUtf8(338, 9340, 81);
        }

        public static string CachedString339()
        {
            // Entry 339 covers 138 bytes, 9421 through 9558, the same length as entry 61.
            return StringTable.CachedStrings[339] ?? StringTable.DecodeUtf8(339, 9421, 138);
        }

        public static string CachedString340()
        {
            return StringTable.CachedStrings[340] ?? StringTable.DecodeUtf8(340, 9559, 7);
        }

        public static string CachedString341()
        {
            return StringTable.CachedStrings[341] ?? StringTable.DecodeUtf8(341, 9566, 4);
        }

        public static string CachedString342()
        {
            return StringTable.CachedStrings[342] ?? StringTable.DecodeUtf8(342, 9570, 74);
        }

        public static string CachedString343()
        {
            return StringTable.CachedStrings[343] ?? StringTable.DecodeUtf8(343, 9644, 26);
        }

        public static string CachedString344()
        {
            return StringTable.CachedStrings[344] ?? StringTable.DecodeUtf8(344, 9670, 10);
        }

        public static string CachedString345()
        {
            return StringTable.CachedStrings[345] ?? StringTable.DecodeUtf8(345, 9680, 38);
        }

        public static string CachedString346()
        {
            return StringTable.CachedStrings[346] ?? StringTable.DecodeUtf8(346, 9718, 10);
        }

        public static string CachedString347()
        {
            return StringTable.CachedStrings[347] ?? StringTable.DecodeUtf8(347, 9728, 47);
        }

        public static string CachedString348()
        {
            return StringTable.CachedStrings[348] ?? StringTable.DecodeUtf8(348, 9775, 9);
        }

        public static string CachedString349()
        {
            return StringTable.CachedStrings[349] ?? StringTable.DecodeUtf8(349, 9784, 11);
        }

        public static string CachedString350()
        {
            return StringTable.CachedStrings[350] ?? StringTable.DecodeUtf8(350, 9795, 25);
        }

        public static string CachedString351()
        {
            return StringTable.CachedStrings[351] ?? StringTable.DecodeUtf8(351, 9820, 35);
        }

        public static string CachedString352()
        {
            return StringTable.CachedStrings[352] ?? StringTable.DecodeUtf8(352, 9855, 46);
        }

        public static string CachedString353()
        {
            // Entry 353 is one byte at 9901; entry 354 starts at 9902.
            return StringTable.CachedStrings[353] ?? StringTable.DecodeUtf8(353, 9901, 1);
        }

        public static string CachedString354()
        {
            return StringTable.CachedStrings[354] ?? StringTable.DecodeUtf8(354, 9902, 9);
        }

        public static string CachedString355()
        {
            return StringTable.CachedStrings[355] ?? StringTable.DecodeUtf8(355, 9911, 94);
        }

        public static string CachedString356()
        {
            // Entry 356 reads 125 bytes from 10005, which is entry 355's offset 9911 plus its 94
            // bytes.
            return StringTable.CachedStrings[356] ?? StringTable.DecodeUtf8(356, 10005, 125);
        }

        public static string CachedString357()
        {
            return StringTable.CachedStrings[357] ?? StringTable.DecodeUtf8(357, 10130, 6);
        }

        public static string CachedString358()
        {
            // 10136 + 80 = 10216, the offset of entry 359.
            return StringTable.CachedStrings[358] ?? StringTable.DecodeUtf8(358, 10136, 80);
        }

        public static string CachedString359()
        {
            return StringTable.CachedStrings[359] ?? StringTable.DecodeUtf8(359, 10216, 17);
        }

        public static string CachedString360()
        {
            return StringTable.CachedStrings[360] ?? StringTable.DecodeUtf8(360, 10233, 29);
        }

        public static string CachedString361()
        {
            return StringTable.CachedStrings[361] ?? StringTable.DecodeUtf8(361, 10262, 50);
        }

        public static string CachedString362()
        {
            return StringTable.CachedStrings[362] ?? StringTable.DecodeUtf8(362, 10312, 6);
        }

        public static string CachedString363()
        {
            return StringTable.CachedStrings[363] ?? StringTable.DecodeUtf8(363, 10318, 2);
        }

        public static string CachedString364()
        {
            // Entry 364 is one byte at 10320, between entry 363's two bytes and entry 365 at
            // 10321.
            return StringTable.CachedStrings[364] ?? StringTable.DecodeUtf8(364, 10320, 1);
        }

        public static string CachedString365()
        {
            return StringTable.CachedStrings[365] ?? StringTable.DecodeUtf8(365, 10321, 2);
        }

        public static string CachedString366()
        {
            return StringTable.CachedStrings[366] ?? StringTable.DecodeUtf8(366, 10323, 9);
        }

        public static string CachedString367()
        {
            return StringTable.CachedStrings[367] ?? StringTable.DecodeUtf8(367, 10332, 4);
        }

        public static string CachedString368()
        {
            return StringTable.CachedStrings[368] ?? StringTable.DecodeUtf8(368, 10336, 12);
        }

        public static string CachedString369()
        {
            // Entry 369 is one byte at 10348, and entry 370 follows at 10349.
            return StringTable.CachedStrings[369] ?? StringTable.DecodeUtf8(369, 10348, 1);
        }

        public static string CachedString370()
        {
            return StringTable.CachedStrings[370] ?? StringTable.DecodeUtf8(370, 10349, 2);
        }

        public static string CachedString371()
        {
            return StringTable.CachedStrings[371] ?? StringTable.DecodeUtf8(371, 10351, 2);
        }

        public static string CachedString372()
        {
            return StringTable.CachedStrings[372] ?? StringTable.DecodeUtf8(372, 10353, 6);
        }

        public static string CachedString373()
        {
            // Entry 373 reads 9 bytes, 10359 through 10367, ending just before the final entry.
            return StringTable.CachedStrings[373] ?? StringTable.DecodeUtf8(373, 10359, 9);
        }

        public static string CachedString374()
        {
            // The final entry is bytes 10368 and 10369, so Utf8Data.Length must be at least 10370
            // and CachedStrings.Length at least 375. A further entry would take offset 10370 and
            // index 375, and would need the slot array grown to match.
            return StringTable.CachedStrings[374] ?? StringTable.DecodeUtf8(374, 10368, 2);
        }
    }
}
