/*
 * Stores 173 text values as one masked byte array and returns each one through its own numbered
 * accessor, decoding it only on first request. The static constructor runs once, before any
 * accessor. It allocates the cache and then unmasks the whole array in place. Each GetStringN
 * returns its cache slot if that slot is filled. Otherwise it calls Decode with its slot number
 * and a fixed byte slice, and Decode turns that slice into a string and stores it in the slot. The
 * slices sit end to end from byte 0 to byte 2700, so callers need no setup call and every accessor
 * reads only its own range.
 */
using System.Runtime.InteropServices;
using System.Text;

namespace Strings
{
	/// <summary>
	/// The class declares no instance fields, so this layout setting shapes no instance data. All
	/// state lives in the two static arrays below, and no code here creates an instance.
	/// </summary>
	[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
	internal class StringTable
	{
		/// <summary>
		/// Starts out as the masked literal from the static constructor and is overwritten in place
		/// by the unmasking loop there. From then on it holds plain UTF-8 bytes that Decode reads.
		/// Every accessor's offset and length index into this one shared array, so its order and
		/// length must match the slice table spelled out in the accessors.
		/// </summary>
		internal static byte[] EncodedBytes;

		/// <summary>
		/// One slot per accessor, indexed 0 to 172. A null slot means that value has not been
		/// decoded yet, and Decode fills it on first use. A slot holding a zero-length string still
		/// counts as filled because it is not null, so it is not decoded again.
		/// </summary>
		internal static string[] Cache;

		/// <summary>
		/// Every accessor has this shape: the null-coalescing operator returns the cached string
		/// when one exists, and otherwise calls Decode. Each accessor passes the same number as
		/// both the cache index and the first argument to Decode, so the result lands in the slot
		/// that is checked next time. Here the first call reads bytes 0 through 24, 25 bytes in
		/// all, and later calls return the cached string without touching the byte array.
		/// </summary>
		public static string GetString0() => StringTable.Cache[0] ?? StringTable.Decode(0, 0, 25);
		
		/// <summary>
		/// This offset is where the previous slice ends: 0 + 25 = 25. This slice covers bytes 25
		/// through 33, so the next accessor starts at 34. Each later accessor follows the same rule
		/// of offset plus length giving the next offset, and this keeps slices from overlapping or
		/// leaving gaps.
		/// </summary>
		public static string GetString1() => StringTable.Cache[1] ?? StringTable.Decode(1, 25, 9);
		
		public static string GetString2() => StringTable.Cache[2] ?? StringTable.Decode(2, 34, 11);
		
		public static string GetString3() => StringTable.Cache[3] ?? StringTable.Decode(3, 45, 4);
		
		/// <summary>
		/// This length is zero. Decode then returns a string with no characters, and that string is
		/// non-null, so it is stored and reused. Because no bytes are used, the next accessor
		/// starts at the same offset, 49.
		/// </summary>
		public static string GetString4() => StringTable.Cache[4] ?? StringTable.Decode(4, 49, 0);
		
		/// <summary>
		/// Same starting offset as the zero-length slot above. It reads exactly one byte, 49, so
		/// the next slice begins at 50.
		/// </summary>
		public static string GetString5() => StringTable.Cache[5] ?? StringTable.Decode(5, 49, 1);
		
		public static string GetString6() => StringTable.Cache[6] ?? StringTable.Decode(6, 50, 4);
		
		public static string GetString7() => StringTable.Cache[7] ?? StringTable.Decode(7, 54, 16);
		
		public static string GetString8() => StringTable.Cache[8] ?? StringTable.Decode(8, 70, 20);
		
		public static string GetString9() => StringTable.Cache[9] ?? StringTable.Decode(9, 90, 14);
		
		public static string GetString10() => StringTable.Cache[10] ?? StringTable.Decode(10, 104, 23);
		
		public static string GetString11() => StringTable.Cache[11] ?? StringTable.Decode(11, 127, 16);
		
		public static string GetString12() => StringTable.Cache[12] ?? StringTable.Decode(12, 143, 27);
		
		public static string GetString13() => StringTable.Cache[13] ?? StringTable.Decode(13, 170, 12);
		
		public static string GetString14() => StringTable.Cache[14] ?? StringTable.Decode(14, 182, 10);
		
		public static string GetString15() => StringTable.Cache[15] ?? StringTable.Decode(15, 192, 14);
		
		public static string GetString16() => StringTable.Cache[16] ?? StringTable.Decode(16, 206, 18);
		
		public static string GetString17() => StringTable.Cache[17] ?? StringTable.Decode(17, 224, 16);
		
		public static string GetString18() => StringTable.Cache[18] ?? StringTable.Decode(18, 240, 20);
		
		public static string GetString19() => StringTable.Cache[19] ?? StringTable.Decode(19, 260, 18);
		
		public static string GetString20() => StringTable.Cache[20] ?? StringTable.Decode(20, 278, 17);
		
		public static string GetString21() => StringTable.Cache[21] ?? StringTable.Decode(21, 295, 6);
		
		public static string GetString22() => StringTable.Cache[22] ?? StringTable.Decode(22, 301, 8);
		
		public static string GetString23() => StringTable.Cache[23] ?? StringTable.Decode(23, 309, 3);
		
		public static string GetString24() => StringTable.Cache[24] ?? StringTable.Decode(24, 312, 9);
		
		public static string GetString25() => StringTable.Cache[25] ?? StringTable.Decode(25, 321, 5);
		
		public static string GetString26() => StringTable.Cache[26] ?? StringTable.Decode(26, 326, 4);
		
		public static string GetString27() => StringTable.Cache[27] ?? StringTable.Decode(27, 330, 24);
		
		public static string GetString28() => StringTable.Cache[28] ?? StringTable.Decode(28, 354, 14);
		
		public static string GetString29() => StringTable.Cache[29] ?? StringTable.Decode(29, 368, 3);
		
		public static string GetString30() => StringTable.Cache[30] ?? StringTable.Decode(30, 371, 11);
		
		public static string GetString31() => StringTable.Cache[31] ?? StringTable.Decode(31, 382, 20);
		
		/// <summary>
		/// The longest slice, 83 bytes from offset 402, ending just before 485. Lengths count
		/// bytes, not characters, so a slice containing multi-byte UTF-8 sequences yields a string
		/// shorter than its byte count.
		/// </summary>
		public static string GetString32() => StringTable.Cache[32] ?? StringTable.Decode(32, 402, 83);
		
		public static string GetString33() => StringTable.Cache[33] ?? StringTable.Decode(33, 485, 19);
		
		public static string GetString34() => StringTable.Cache[34] ?? StringTable.Decode(34, 504, 10);
		
		/// <summary>
		/// A 70-byte slice from 514 to 583. The next accessor starts at 514 + 70 = 584.
		/// </summary>
		public static string GetString35() => StringTable.Cache[35] ?? StringTable.Decode(35, 514, 70);
		
		public static string GetString36() => StringTable.Cache[36] ?? StringTable.Decode(36, 584, 6);
		
		public static string GetString37() => StringTable.Cache[37] ?? StringTable.Decode(37, 590, 41);
		
		public static string GetString38() => StringTable.Cache[38] ?? StringTable.Decode(38, 631, 63);
		
		public static string GetString39() => StringTable.Cache[39] ?? StringTable.Decode(39, 694, 25);
		
		public static string GetString40() => StringTable.Cache[40] ?? StringTable.Decode(40, 719, 10);
		
		public static string GetString41() => StringTable.Cache[41] ?? StringTable.Decode(41, 729, 16);
		
		public static string GetString42() => StringTable.Cache[42] ?? StringTable.Decode(42, 745, 14);
		
		public static string GetString43() => StringTable.Cache[43] ?? StringTable.Decode(43, 759, 4);
		
		public static string GetString44() => StringTable.Cache[44] ?? StringTable.Decode(44, 763, 5);
		
		public static string GetString45() => StringTable.Cache[45] ?? StringTable.Decode(45, 768, 25);
		
		public static string GetString46() => StringTable.Cache[46] ?? StringTable.Decode(46, 793, 7);
		
		public static string GetString47() => StringTable.Cache[47] ?? StringTable.Decode(47, 800, 6);
		
		/// <summary>
		/// A two-byte slice at 806–807. With UTF-8 this can be one or two characters, depending on
		/// the byte values.
		/// </summary>
		public static string GetString48() => StringTable.Cache[48] ?? StringTable.Decode(48, 806, 2);
		
		/// <summary>
		/// A one-byte slice at 808. A single UTF-8 byte can only stand alone as a character below
		/// 128; any other value decodes to the replacement character.
		/// </summary>
		public static string GetString49() => StringTable.Cache[49] ?? StringTable.Decode(49, 808, 1);
		
		public static string GetString50() => StringTable.Cache[50] ?? StringTable.Decode(50, 809, 37);
		
		public static string GetString51() => StringTable.Cache[51] ?? StringTable.Decode(51, 846, 43);
		
		public static string GetString52() => StringTable.Cache[52] ?? StringTable.Decode(52, 889, 16);
		
		public static string GetString53() => StringTable.Cache[53] ?? StringTable.Decode(53, 905, 10);
		
		public static string GetString54() => StringTable.Cache[54] ?? StringTable.Decode(54, 915, 8);
		
		public static string GetString55() => StringTable.Cache[55] ?? StringTable.Decode(55, 923, 18);
		
		public static string GetString56() => StringTable.Cache[56] ?? StringTable.Decode(56, 941, 30);
		
		public static string GetString57() => StringTable.Cache[57] ?? StringTable.Decode(57, 971, 12);
		
		public static string GetString58() => StringTable.Cache[58] ?? StringTable.Decode(58, 983, 16);
		
		public static string GetString59() => StringTable.Cache[59] ?? StringTable.Decode(59, 999, 4);
		
		public static string GetString60() => StringTable.Cache[60] ?? StringTable.Decode(60, 1003, 26);
		
		public static string GetString61() => StringTable.Cache[61] ?? StringTable.Decode(61, 1029, 5);
		
		public static string GetString62() => StringTable.Cache[62] ?? StringTable.Decode(62, 1034, 34);
		
		public static string GetString63() => StringTable.Cache[63] ?? StringTable.Decode(63, 1068, 19);
		
		public static string GetString64() => StringTable.Cache[64] ?? StringTable.Decode(64, 1087, 18);
		
		public static string GetString65() => StringTable.Cache[65] ?? StringTable.Decode(65, 1105, 9);
		
		public static string GetString66() => StringTable.Cache[66] ?? StringTable.Decode(66, 1114, 10);
		
		public static string GetString67() => StringTable.Cache[67] ?? StringTable.Decode(67, 1124, 17);
		
		public static string GetString68() => StringTable.Cache[68] ?? StringTable.Decode(68, 1141, 11);
		
		public static string GetString69() => StringTable.Cache[69] ?? StringTable.Decode(69, 1152, 5);
		
		public static string GetString70() => StringTable.Cache[70] ?? StringTable.Decode(70, 1157, 16);
		
		public static string GetString71() => StringTable.Cache[71] ?? StringTable.Decode(71, 1173, 10);
		
		public static string GetString72() => StringTable.Cache[72] ?? StringTable.Decode(72, 1183, 4);
		
		public static string GetString73() => StringTable.Cache[73] ?? StringTable.Decode(73, 1187, 19);
		
		public static string GetString74() => StringTable.Cache[74] ?? StringTable.Decode(74, 1206, 16);
		
		public static string GetString75() => StringTable.Cache[75] ?? StringTable.Decode(75, 1222, 10);
		
		public static string GetString76() => StringTable.Cache[76] ?? StringTable.Decode(76, 1232, 4);
		
		public static string GetString77() => StringTable.Cache[77] ?? StringTable.Decode(77, 1236, 19);
		
		public static string GetString78() => StringTable.Cache[78] ?? StringTable.Decode(78, 1255, 19);
		
		public static string GetString79() => StringTable.Cache[79] ?? StringTable.Decode(79, 1274, 13);
		
		public static string GetString80() => StringTable.Cache[80] ?? StringTable.Decode(80, 1287, 16);
		
		public static string GetString81() => StringTable.Cache[81] ?? StringTable.Decode(81, 1303, 12);
		
		public static string GetString82() => StringTable.Cache[82] ?? StringTable.Decode(82, 1315, 18);
		
		public static string GetString83() => StringTable.Cache[83] ?? StringTable.Decode(83, 1333, 12);
		
		public static string GetString84() => StringTable.Cache[84] ?? StringTable.Decode(84, 1345, 4);
		
		public static string GetString85() => StringTable.Cache[85] ?? StringTable.Decode(85, 1349, 8);
		
		public static string GetString86() => StringTable.Cache[86] ?? StringTable.Decode(86, 1357, 8);
		
		public static string GetString87() => StringTable.Cache[87] ?? StringTable.Decode(87, 1365, 12);
		
		public static string GetString88() => StringTable.Cache[88] ?? StringTable.Decode(88, 1377, 18);
		
		public static string GetString89() => StringTable.Cache[89] ?? StringTable.Decode(89, 1395, 12);
		
		public static string GetString90() => StringTable.Cache[90] ?? StringTable.Decode(90, 1407, 4);
		
		public static string GetString91() => StringTable.Cache[91] ?? StringTable.Decode(91, 1411, 18);
		
		public static string GetString92() => StringTable.Cache[92] ?? StringTable.Decode(92, 1429, 12);
		
		public static string GetString93() => StringTable.Cache[93] ?? StringTable.Decode(93, 1441, 16);
		
		public static string GetString94() => StringTable.Cache[94] ?? StringTable.Decode(94, 1457, 7);
		
		public static string GetString95() => StringTable.Cache[95] ?? StringTable.Decode(95, 1464, 19);
		
		public static string GetString96() => StringTable.Cache[96] ?? StringTable.Decode(96, 1483, 15);
		
		public static string GetString97() => StringTable.Cache[97] ?? StringTable.Decode(97, 1498, 12);
		
		public static string GetString98() => StringTable.Cache[98] ?? StringTable.Decode(98, 1510, 17);
		
		public static string GetString99() => StringTable.Cache[99] ?? StringTable.Decode(99, 1527, 11);
		
		public static string GetString100() => StringTable.Cache[100] ?? StringTable.Decode(100, 1538, 16);
		
		public static string GetString101() => StringTable.Cache[101] ?? StringTable.Decode(101, 1554, 16);
		
		public static string GetString102() => StringTable.Cache[102] ?? StringTable.Decode(102, 1570, 10);
		
		public static string GetString103() => StringTable.Cache[103] ?? StringTable.Decode(103, 1580, 15);
		
		public static string GetString104() => StringTable.Cache[104] ?? StringTable.Decode(104, 1595, 19);
		
		public static string GetString105() => StringTable.Cache[105] ?? StringTable.Decode(105, 1614, 18);
		
		public static string GetString106() => StringTable.Cache[106] ?? StringTable.Decode(106, 1632, 12);
		
		public static string GetString107() => StringTable.Cache[107] ?? StringTable.Decode(107, 1644, 29);
		
		public static string GetString108() => StringTable.Cache[108] ?? StringTable.Decode(108, 1673, 26);
		
		public static string GetString109() => StringTable.Cache[109] ?? StringTable.Decode(109, 1699, 10);
		
		/// <summary>
		/// A 50-byte slice from 1709, ending before 1759, where the next accessor begins.
		/// </summary>
		public static string GetString110() => StringTable.Cache[110] ?? StringTable.Decode(110, 1709, 50);
		
		public static string GetString111() => StringTable.Cache[111] ?? StringTable.Decode(111, 1759, 19);
		
		public static string GetString112() => StringTable.Cache[112] ?? StringTable.Decode(112, 1778, 17);
		
		public static string GetString113() => StringTable.Cache[113] ?? StringTable.Decode(113, 1795, 11);
		
		public static string GetString114() => StringTable.Cache[114] ?? StringTable.Decode(114, 1806, 11);
		
		public static string GetString115() => StringTable.Cache[115] ?? StringTable.Decode(115, 1817, 12);
		
		public static string GetString116() => StringTable.Cache[116] ?? StringTable.Decode(116, 1829, 18);
		
		public static string GetString117() => StringTable.Cache[117] ?? StringTable.Decode(117, 1847, 16);
		
		public static string GetString118() => StringTable.Cache[118] ?? StringTable.Decode(118, 1863, 15);
		
		public static string GetString119() => StringTable.Cache[119] ?? StringTable.Decode(119, 1878, 6);
		
		public static string GetString120() => StringTable.Cache[120] ?? StringTable.Decode(120, 1884, 15);
		
		public static string GetString121() => StringTable.Cache[121] ?? StringTable.Decode(121, 1899, 6);
		
		public static string GetString122() => StringTable.Cache[122] ?? StringTable.Decode(122, 1905, 20);
		
		public static string GetString123() => StringTable.Cache[123] ?? StringTable.Decode(123, 1925, 6);
		
		public static string GetString124() => StringTable.Cache[124] ?? StringTable.Decode(124, 1931, 17);
		
		public static string GetString125() => StringTable.Cache[125] ?? StringTable.Decode(125, 1948, 22);
		
		public static string GetString126() => StringTable.Cache[126] ?? StringTable.Decode(126, 1970, 11);
		
		public static string GetString127() => StringTable.Cache[127] ?? StringTable.Decode(127, 1981, 11);
		
		public static string GetString128() => StringTable.Cache[128] ?? StringTable.Decode(128, 1992, 21);
		
		public static string GetString129() => StringTable.Cache[129] ?? StringTable.Decode(129, 2013, 8);
		
		public static string GetString130() => StringTable.Cache[130] ?? StringTable.Decode(130, 2021, 6);
		
		public static string GetString131() => StringTable.Cache[131] ?? StringTable.Decode(131, 2027, 15);
		
		public static string GetString132() => StringTable.Cache[132] ?? StringTable.Decode(132, 2042, 15);
		
		public static string GetString133() => StringTable.Cache[133] ?? StringTable.Decode(133, 2057, 15);
		
		public static string GetString134() => StringTable.Cache[134] ?? StringTable.Decode(134, 2072, 15);
		
		/// <summary>
		/// This accessor belongs to a run of eight equal 15-byte slices starting at 2027: 2027,
		/// 2042, 2057, 2072, 2087, 2102, 2117 and 2132. The offsets step by exactly 15, so changing
		/// one of these lengths means shifting every later offset.
		/// </summary>
		public static string GetString135() => StringTable.Cache[135] ?? StringTable.Decode(135, 2087, 15);
		
		public static string GetString136() => StringTable.Cache[136] ?? StringTable.Decode(136, 2102, 15);
		
		public static string GetString137() => StringTable.Cache[137] ?? StringTable.Decode(137, 2117, 15);
		
		public static string GetString138() => StringTable.Cache[138] ?? StringTable.Decode(138, 2132, 15);
		
		public static string GetString139() => StringTable.Cache[139] ?? StringTable.Decode(139, 2147, 11);
		
		public static string GetString140() => StringTable.Cache[140] ?? StringTable.Decode(140, 2158, 16);
		
		public static string GetString141() => StringTable.Cache[141] ?? StringTable.Decode(141, 2174, 14);
		
		public static string GetString142() => StringTable.Cache[142] ?? StringTable.Decode(142, 2188, 19);
		
		public static string GetString143() => StringTable.Cache[143] ?? StringTable.Decode(143, 2207, 10);
		
		public static string GetString144() => StringTable.Cache[144] ?? StringTable.Decode(144, 2217, 12);
		
		public static string GetString145() => StringTable.Cache[145] ?? StringTable.Decode(145, 2229, 8);
		
		public static string GetString146() => StringTable.Cache[146] ?? StringTable.Decode(146, 2237, 26);
		
		public static string GetString147() => StringTable.Cache[147] ?? StringTable.Decode(147, 2263, 15);
		
		public static string GetString148() => StringTable.Cache[148] ?? StringTable.Decode(148, 2278, 4);
		
		public static string GetString149() => StringTable.Cache[149] ?? StringTable.Decode(149, 2282, 37);
		
		public static string GetString150() => StringTable.Cache[150] ?? StringTable.Decode(150, 2319, 12);
		
		public static string GetString151() => StringTable.Cache[151] ?? StringTable.Decode(151, 2331, 36);
		
		public static string GetString152() => StringTable.Cache[152] ?? StringTable.Decode(152, 2367, 12);
		
		public static string GetString153() => StringTable.Cache[153] ?? StringTable.Decode(153, 2379, 26);
		
		public static string GetString154() => StringTable.Cache[154] ?? StringTable.Decode(154, 2405, 32);
		
		public static string GetString155() => StringTable.Cache[155] ?? StringTable.Decode(155, 2437, 14);
		
		public static string GetString156() => StringTable.Cache[156] ?? StringTable.Decode(156, 2451, 10);
		
		/// <summary>
		/// A one-byte slice at 2461, so the next accessor starts at 2462.
		/// </summary>
		public static string GetString157() => StringTable.Cache[157] ?? StringTable.Decode(157, 2461, 1);
		
		public static string GetString158() => StringTable.Cache[158] ?? StringTable.Decode(158, 2462, 27);
		
		public static string GetString159() => StringTable.Cache[159] ?? StringTable.Decode(159, 2489, 15);
		
		public static string GetString160() => StringTable.Cache[160] ?? StringTable.Decode(160, 2504, 9);
		
		public static string GetString161() => StringTable.Cache[161] ?? StringTable.Decode(161, 2513, 7);
		
		public static string GetString162() => StringTable.Cache[162] ?? StringTable.Decode(162, 2520, 25);
		
		public static string GetString163() => StringTable.Cache[163] ?? StringTable.Decode(163, 2545, 35);
		
		public static string GetString164() => StringTable.Cache[164] ?? StringTable.Decode(164, 2580, 32);
		
		public static string GetString165() => StringTable.Cache[165] ?? StringTable.Decode(165, 2612, 23);
		
		public static string GetString166() => StringTable.Cache[166] ?? StringTable.Decode(166, 2635, 14);
		
		/// <summary>
		/// A two-byte slice covering 2649 and 2650, so the next accessor starts at 2651.
		/// </summary>
		public static string GetString167() => StringTable.Cache[167] ?? StringTable.Decode(167, 2649, 2);
		
		public static string GetString168() => StringTable.Cache[168] ?? StringTable.Decode(168, 2651, 14);
		
		public static string GetString169() => StringTable.Cache[169] ?? StringTable.Decode(169, 2665, 13);
		
		public static string GetString170() => StringTable.Cache[170] ?? StringTable.Decode(170, 2678, 1);
		
		public static string GetString171() => StringTable.Cache[171] ?? StringTable.Decode(171, 2679, 9);
		
		/// <summary>
		/// The last slice: 2688 + 12 = 2700, where the table ends. Encoding.GetString throws
		/// ArgumentOutOfRangeException when offset plus length runs past the array, so the byte
		/// array must hold at least 2700 entries for this accessor to work. Adding an accessor
		/// means appending bytes, starting its offset at 2700, and enlarging the cache.
		/// </summary>
		public static string GetString172() => StringTable.Cache[172] ?? StringTable.Decode(172, 2688, 12);

		/// <summary>
		/// The runtime runs this once, before the first access to any static member of the class.
		/// The first accessor call therefore always sees an allocated cache and already unmasked
		/// bytes, and callers need no separate initialization step.
		/// </summary>
		static StringTable()
		{
			// The size must be at least 173 because the highest accessor index is 172. Index 173
			// would throw IndexOutOfRangeException on the cache read, before Decode is ever
			// reached.
			StringTable.Cache = new string[173];
			// These values are stored masked, and each byte's key depends on its position.
			// Inserting or removing a byte shifts the key of every byte after it, as well as every
			// later offset. Editing by hand therefore requires re-masking the tail of the array
			// and updating the accessor offsets together.
			StringTable.EncodedBytes = new byte[] { 249, 198, 201, 219, 218, 231, 224, 154, 140, 238, 197, 210, 213, 198, 195, 192, 148, 233, 221, 218, 219, 214, 202, 216, 192, 242, 210, 222, 195,
			195, 148, 206, 186, 246, 222, 236, 252, 252, 229, 226, 236, 163, 251, 177, 251, 138, 142, 136, 144, 181, 182, 225, 176, 231, 232, 252, 240, 255, 245, 221, 247,
			238, 251, 224, 158, 187, 137, 135, 139, 131, 128, 130, 133, 140, 176, 136, 133, 147, 145, 151, 159, 185, 151, 129, 208, 182, 145, 156, 149, 150, 156, 158, 145,
			152, 164, 156, 169, 191, 189, 187, 171, 141, 163, 181, 143, 144, 224, 147, 163, 161, 161, 183, 191, 181, 187, 188, 254, 140, 189, 179, 161, 243, 131, 180, 164,
			190, 178, 185, 75, 73, 77, 69, 126, 93, 67, 73, 87, 64, 84, 111, 71, 74, 65, 118, 87, 90, 74, 77, 118, 115, 11, 255, 156, 19, 125, 84, 69, 68, 85, 82, 111, 43,
			90, 108, 109, 106, 101, 123, 103, 113, 108, 96, 100, 98, 104, 83, 127, 105, 107, 112, 113, 113, 106, 120, 96, 61, 48, 32, 56, 39, 58, 37, 6, 10, 10, 12, 2, 44,
			3, 29, 27, 17, 9, 6, 14, 19, 166, 204, 90, 54, 17, 26, 22, 30, 25, 17, 82, 48, 94, 81, 68, 71, 69, 68, 38, 42, 42, 44, 34, 12, 35, 32, 50, 34, 46, 56, 8, 38,
			41, 32, 27, 55, 52, 121, 44, 54, 59, 53, 38, 32, 112, 35, 51, 36, 49, 39, 220, 206, 204, 135, 218, 202, 212, 217, 224, 204, 216, 229, 195, 212, 199, 215, 211,
			203, 204, 208, 209, 209, 177, 183, 212, 193, 223, 220, 150, 199, 198, 218, 224, 171, 248, 251, 225, 255, 162, 253, 227, 237, 229, 237, 183, 232, 239, 199, 239,
			239, 236, 246, 240, 185, 211, 214, 211, 241, 255, 228, 226, 209, 251, 231, 135, 170, 138, 134, 155, 155, 194, 140, 129, 136, 181, 146, 143, 137, 131, 197, 153,
			142, 139, 141, 145, 146, 220, 188, 177, 184, 208, 151, 159, 155, 145, 213, 231, 235, 177, 176, 183, 182, 129, 128, 166, 167, 136, 137, 171, 170, 183, 182, 151,
			136, 144, 162, 138, 150, 145, 152, 129, 135, 145, 156, 134, 170, 175, 152, 111, 120, 123, 104, 105, 106, 115, 110, 109, 109, 116, 115, 105, 107, 123, 108, 126,
			70, 117, 106, 118, 67, 98, 67, 110, 21, 76, 99, 115, 116, 113, 124, 92, 78, 90, 117, 93, 66, 77, 95, 86, 75, 76, 54, 122, 123, 120, 121, 102, 90, 91, 82, 98,
			100, 72, 84, 95, 86, 67, 69, 87, 90, 68, 104, 22, 59, 20, 91, 64, 92, 66, 92, 111, 46, 51, 32, 26, 38, 37, 25, 1, 54, 61, 42, 45, 62, 59, 56, 45, 48, 63, 63,
			34, 37, 59, 57, 21, 2, 12, 52, 67, 3, 37, 62, 54, 38, 46, 40, 40, 32, 100, 42, 52, 123, 40, 54, 44, 43, 124, 6, 15, 115, 35, 37, 55, 37, 32, 48, 206, 133, 251,
			198, 205, 196, 201, 217, 130, 198, 216, 194, 195, 215, 208, 204, 213, 213, 152, 214, 221, 220, 201, 207, 192, 214, 212, 157, 150, 199, 216, 208, 235, 248, 237,
			169, 237, 231, 233, 238, 233, 163, 244, 233, 227, 167, 232, 234, 253, 187, 254, 246, 236, 191, 249, 229, 241, 246, 224, 229, 255, 248, 250, 181, 142, 142, 156,
			136, 135, 131, 159, 195, 178, 140, 146, 149, 198, 188, 185, 197, 147, 136, 216, 144, 144, 210, 137, 142, 151, 223, 208, 129, 154, 146, 149, 134, 175, 235, 188,
			187, 183, 239, 173, 237, 166, 170, 166, 167, 163, 181, 161, 171, 174, 251, 168, 182, 172, 171, 242, 152, 170, 176, 181, 161, 162, 190, 187, 187, 10, 68, 75, 74,
			91, 93, 94, 72, 70, 15, 0, 81, 74, 66, 69, 86, 95, 27, 91, 81, 91, 92, 87, 29, 70, 91, 85, 17, 90, 88, 83, 21, 108, 100, 122, 41, 107, 119, 111, 104, 114, 119,
			105, 110, 104, 39, 96, 96, 110, 122, 113, 117, 109, 49, 79, 100, 97, 103, 117, 124, 56, 89, 113, 97, 68, 56, 7, 10, 5, 10, 24, 30, 76, 48, 15, 2, 13, 2, 16, 56,
			90, 8, 12, 22, 14, 15, 25, 25, 92, 48, 31, 31, 24, 18, 23, 1, 35, 36, 38, 105, 40, 61, 35, 32, 98, 99, 36, 40, 53, 36, 43, 43, 52, 62, 59, 45, 59, 59, 114,
			108, 96, 96, 100, 1, 57, 37, 32, 111, 248, 206, 201, 205, 215, 143, 216, 194, 130, 208, 212, 192, 212, 211, 132, 201, 211, 200, 204, 220, 208, 214, 210, 218, 156,
			147, 152, 245, 211, 218, 219, 156, 170, 208, 193, 217, 180, 175, 160, 173, 223, 211, 236, 228, 231, 244, 225, 165, 255, 245, 236, 252, 236, 191, 253, 189, 228,
			242, 252, 248, 242, 183, 250, 224, 135, 137, 141, 155, 206, 134, 130, 205, 144, 130, 142, 134, 131, 201, 160, 132, 142, 219, 158, 144, 146, 154, 143, 221, 218,
			217, 222, 149, 151, 131, 221, 137, 224, 229, 172, 168, 186, 179, 141, 161, 174, 227, 166, 168, 170, 162, 183, 229, 242, 241, 246, 243, 247, 163, 246, 243, 248,
			144, 188, 184, 179, 185, 160, 245, 99, 123, 8, 19, 14, 95, 67, 95, 86, 111, 79, 66, 71, 75, 4, 85, 85, 73, 76, 107, 91, 92, 89, 84, 68, 86, 84, 99, 83, 84, 81,
			92, 124, 110, 122, 41, 98, 110, 121, 99, 97, 107, 101, 101, 40, 70, 118, 96, 58, 98, 119, 108, 62, 108, 105, 111, 119, 51, 105, 126, 99, 55, 99, 116, 4, 31, 72,
			29, 1, 79, 9, 21, 11, 23, 95, 34, 9, 9, 2, 12, 8, 22, 88, 28, 6, 22, 8, 47, 23, 16, 21, 24, 0, 18, 6, 85, 59, 62, 33, 61, 43, 43, 98, 61, 45, 49, 52, 8, 40,
			49, 37, 41, 51, 63, 120, 41, 49, 45, 40, 125, 60, 38, 61, 51, 51, 37, 116, 35, 203, 199, 221, 204, 128, 234, 222, 223, 205, 209, 246, 192, 202, 206, 192, 133,
			202, 212, 202, 205, 158, 205, 221, 211, 213, 214, 144, 216, 197, 151, 133, 133, 184, 191, 168, 253, 225, 175, 186, 184, 183, 176, 181, 175, 238, 243, 240, 245,
			160, 180, 183, 202, 243, 254, 238, 233, 218, 223, 167, 191, 245, 248, 249, 253, 158, 159, 152, 154, 212, 192, 195, 171, 141, 143, 132, 133, 135, 201, 135, 138,
			151, 143, 151, 150, 146, 172, 136, 143, 155, 131, 132, 158, 153, 155, 167, 129, 184, 162, 184, 248, 172, 186, 184, 185, 173, 173, 131, 173, 163, 166, 182, 235,
			147, 182, 185, 190, 187, 189, 169, 169, 166, 188, 190, 146, 186, 178, 181, 167, 105, 71, 77, 72, 92, 77, 89, 89, 86, 76, 78, 114, 71, 81, 65, 11, 115, 86, 89, 94,
			91, 93, 73, 73, 70, 92, 94, 98, 87, 65, 81, 102, 107, 125, 109, 125, 97, 96, 96, 94, 118, 113, 105, 113, 85, 98, 116, 100, 104, 122, 108, 118, 108, 44, 126, 104,
			102, 103, 127, 127, 85, 120, 100, 108, 68, 34, 5, 8, 9, 10, 14, 24, 22, 23, 15, 15, 37, 8, 20, 28, 57, 20, 8, 0, 10, 16, 19, 17, 33, 7, 2, 24, 6, 36, 17, 5,
			43, 57, 41, 61, 33, 61, 125, 47, 55, 55, 52, 46, 40, 0, 43, 3, 51, 41, 43, 45, 112, 22, 49, 60, 53, 54, 50, 36, 34, 35, 59, 59, 237, 196, 238, 192, 220, 220,
			216, 217, 205, 204, 204, 242, 210, 213, 205, 213, 248, 206, 204, 205, 209, 209, 141, 233, 221, 147, 210, 212, 209, 222, 218, 220, 228, 236, 166, 235, 251, 251,
			248, 226, 236, 196, 239, 209, 244, 226, 242, 171, 211, 246, 249, 254, 251, 253, 233, 233, 230, 252, 254, 214, 249, 199, 230, 240, 156, 191, 137, 128, 130, 191,
			158, 136, 148, 138, 143, 148, 149, 180, 129, 130, 149, 158, 216, 172, 183, 139, 153, 133, 134, 177, 159, 137, 191, 153, 144, 144, 178, 169, 189, 189, 186, 160,
			162, 138, 173, 141, 165, 185, 178, 233, 141, 168, 187, 188, 189, 187, 171, 171, 168, 178, 188, 148, 191, 159, 179, 175, 160, 155, 79, 83, 92, 75, 91, 91, 88,
			66, 76, 100, 79, 109, 71, 84, 80, 11, 115, 86, 89, 94, 91, 93, 73, 73, 70, 92, 94, 118, 89, 123, 85, 70, 126, 127, 103, 102, 98, 92, 120, 127, 107, 115, 66, 116,
			114, 115, 107, 107, 40, 79, 119, 57, 123, 113, 120, 51, 102, 124, 127, 125, 69, 99, 102, 124, 26, 56, 13, 25, 15, 29, 13, 25, 13, 17, 82, 21, 9, 8, 8, 54, 14,
			9, 17, 9, 50, 30, 30, 24, 30, 66, 19, 30, 27, 21, 27, 55, 37, 51, 24, 38, 60, 59, 46, 56, 54, 55, 47, 47, 21, 51, 37, 55, 46, 117, 17, 52, 63, 56, 57, 63, 39,
			39, 36, 62, 56, 4, 32, 52, 216, 223, 251, 221, 207, 221, 216, 141, 206, 202, 211, 213, 195, 201, 205, 203, 221, 149, 218, 204, 202, 203, 211, 211, 225, 199, 223,
			193, 152, 254, 217, 212, 237, 238, 234, 252, 250, 251, 227, 227, 209, 247, 239, 241, 213, 243, 235, 245, 186, 247, 241, 234, 234, 250, 242, 244, 252, 244, 190,
			229, 249, 248, 248, 198, 158, 153, 129, 153, 189, 138, 156, 140, 144, 130, 148, 142, 148, 211, 183, 136, 155, 137, 140, 177, 178, 200, 176, 148, 156, 152, 178,
			132, 130, 131, 155, 155, 153, 166, 169, 187, 186, 135, 128, 250, 236, 160, 175, 172, 144, 174, 183, 172, 174, 251, 176, 182, 179, 186, 252, 178, 180, 243, 131,
			188, 183, 165, 160, 157, 102, 28, 8, 93, 65, 64, 64, 94, 12, 112, 77, 64, 84, 83, 77, 64, 105, 84, 84, 76, 74, 86, 83, 83, 65, 127, 89, 95, 93, 117, 65, 65,
			126, 100, 102, 79, 97, 99, 104, 105, 99, 45, 99, 110, 107, 68, 108, 96, 121, 112, 56, 118, 107, 107, 60, 105, 122, 118, 48, 70, 121, 101, 120, 113, 77, 24, 72,
			26, 2, 10, 9, 6, 7, 16, 20, 65, 47, 9, 16, 0, 29, 9, 25, 13, 23, 16, 18, 93, 23, 29, 23, 24, 24, 18, 85, 1, 37, 36, 36, 26, 58, 61, 37, 61, 17, 38, 48, 32, 52,
			38, 48, 42, 40, 110, 58, 44, 42, 43, 51, 51, 19, 49, 63, 36, 34, 121, 29, 56, 203, 204, 205, 203, 219, 219, 216, 194, 204, 226, 194, 206, 211, 211, 215, 209, 219,
			207, 205, 202, 237, 203, 206, 212, 194, 192, 196, 208, 194, 194, 199, 230, 254, 249, 225, 249, 191, 252, 248, 236, 246, 246, 243, 205, 231, 229, 225, 233, 215,
			254, 235, 234, 255, 248, 249, 207, 247, 240, 245, 248, 224, 242, 230, 181, 153, 159, 137, 157, 155, 156, 194, 158, 150, 130, 148, 148, 149, 171, 133, 135, 159,
			151, 168, 150, 140, 139, 167, 141, 157, 129, 132, 172, 186, 158, 135, 129, 175, 165, 161, 167, 169, 239, 188, 162, 176, 183, 238, 149, 167, 175, 171, 168, 187,
			168, 172, 184, 170, 170, 175, 145, 179, 177, 181, 189, 133, 163, 181, 167, 94, 120, 92, 70, 94, 96, 66, 2, 77, 69, 70, 109, 79, 84, 80, 64, 84, 82, 86, 94, 30,
			76, 72, 92, 70, 70, 67, 31, 69, 67, 85, 65, 127, 120, 68, 104, 108, 106, 96, 93, 110, 98, 99, 100, 78, 104, 104, 97, 127, 105, 91, 118, 107, 109, 117, 120, 96,
			51, 94, 116, 97, 99, 113, 109, 30, 38, 13, 26, 29, 14, 11, 8, 11, 14, 1, 6, 3, 43, 13, 22, 14, 85, 49, 20, 31, 24, 25, 46, 6, 1, 21, 16, 27, 4, 0, 26, 58,
			101, 56, 39, 41, 40, 35, 99, 50, 45, 39, 2, 41, 41, 42, 23, 53, 47, 57, 45, 59, 103, 114, 45, 60, 52, 19, 62, 56, 57, 6, 58, 222, 202, 220, 204, 159, 129, 220,
			195, 197, 224, 207, 207, 200, 245, 203, 209, 219, 207, 221, 139, 144, 207, 210, 218, 241, 220, 222, 223, 228, 216, 192, 212, 254, 238, 187, 167, 254, 225, 235,
			206, 237, 237, 238, 211, 233, 243, 229, 241, 255, 175, 182, 233, 240, 248, 223, 242, 252, 253, 194, 254, 226, 246, 224, 240, 223, 197, 152, 135, 137, 172, 131,
			131, 140, 177, 143, 149, 135, 147, 129, 211, 212, 139, 150, 158, 189, 144, 146, 147, 160, 156, 132, 144, 130, 146, 195, 219, 186, 165, 175, 170, 161, 161, 162,
			168, 161, 183, 238, 177, 168, 160, 160, 172, 169, 184, 183, 183, 176, 186, 191, 169, 225, 177, 254, 161, 184, 176, 167, 165, 70, 66, 92, 106, 65, 65, 88, 76,
			75, 77, 69, 83, 74, 78, 87, 81, 108, 82, 93, 78, 125, 80, 82, 83, 87, 80, 68, 88, 89, 89, 71, 17, 126, 99, 97, 122, 32, 70, 111, 98, 108, 81, 101, 98, 99, 110,
			114, 96, 104, 93, 119, 107, 115, 77, 121, 126, 119, 122, 102, 116, 100, 89, 123, 97, 74, 10, 30, 8, 7, 3, 13, 15, 14, 6, 64, 73, 34, 2, 9, 10, 90, 20, 22, 21,
			7, 86, 82, 46, 29, 21, 4, 6, 23, 5, 17, 85, 3, 15, 104, 116, 110, 20, 17, 109, 111, 99, 14, 46, 102, 42, 33, 54, 41, 58, 63, 60, 126, 60, 61, 51, 114, 49, 53,
			113, 37, 54, 34, 48, 206, 139, 193, 199, 142, 235, 201, 192, 205, 131, 237, 206, 194, 194, 138, 246, 219, 205, 221, 153, 243, 218, 207, 206, 211, 212, 213, 242,
			195, 197, 198, 208, 228, 255, 168, 228, 235, 252, 255, 236, 229, 230, 160, 226, 233, 247, 237, 224, 254, 187, 236, 246, 190, 220, 240, 244, 226, 241, 255, 240,
			228, 243, 186, 214, 133, 155, 145, 201, 163, 138, 159, 158, 131, 132, 133, 162, 137, 151, 157, 197, 151, 158, 139, 138, 159, 152, 153, 221, 135, 157, 131, 132,
			149, 148, 145, 134, 185, 173, 189, 165, 224, 137, 163, 161, 166, 167, 161, 236, 170, 168, 163, 170, 247, 189, 180, 184, 170, 242, 239, 239, 170, 224, 226, 252,
			184, 178, 163, 248, 73, 68, 68, 70, 92, 99, 67, 74, 77, 17, 13, 86, 78, 78, 80, 64, 23, 8, 10, 78, 81, 77, 80, 89, 109, 95, 89, 95, 93, 13, 119, 90, 100, 101,
			109, 106, 122, 106, 104, 45, 117, 106, 116, 105, 38, 100, 104, 108, 127, 117, 108, 57, 120, 109, 115, 112, 50, 65, 117, 114, 115, 126, 98, 124, 4, 12, 72, 15,
			28, 0, 1, 77, 16, 6, 3, 4, 15, 17, 1, 1, 90, 91, 26, 0, 10, 26, 15, 83, 49, 31, 25, 20, 24, 3, 84, 22, 38, 36, 59, 44, 42, 111, 47, 34, 44, 45, 37, 34, 50,
			46, 43, 43, 116, 30, 32, 58, 59, 47, 40, 52, 61, 61, 112, 62, 53, 52, 33, 39, 216, 206, 204, 137, 217, 198, 216, 197, 130, 192, 207, 207, 200, 194, 199, 209, 211,
			212, 214, 153, 144, 159, 236, 209, 215, 210, 195, 212, 150, 196, 209, 208, 170, 239, 237, 253, 239, 230, 224, 254, 162, 234, 238, 161, 242, 239, 225, 165, 246,
			244, 255, 183, 204, 250, 255, 248, 251, 229, 245, 245, 182, 223, 216, 162, 202, 134, 141, 154, 157, 142, 139, 136, 194, 238, 234, 179, 131, 151, 136, 140, 159,
			159, 216, 184, 189, 180, 220, 240, 248, 254, 250, 189, 159, 132, 128, 144, 164, 162, 166, 174, 243, 128, 138, 139, 236, 143, 169, 178, 178, 162, 170, 172, 180,
			188, 229, 150, 144, 241, 243, 158, 189, 189, 190, 180, 181, 163, 177, 177, 110, 66, 91, 74, 65, 65, 66, 72, 65, 87, 69, 69 };
			// This loop must run exactly once. XOR with the same key is its own inverse, so a
			// second pass would restore the masked values and every later Decode would produce
			// different text. Running inside the static constructor gives the single run.
			for (int i = 0; i < StringTable.EncodedBytes.Length; i++)
			{
				// The key for position i is the low eight bits of i XOR 170, because the cast to
				// byte drops higher bits. For example, a plain value 65 stored at position 3 is
				// kept as 65 ^ 3 ^ 170 = 232, and this line turns 232 back into 232 ^ 3 ^ 170 =
				// 65. Positions 256 apart share a key: position 300 uses (300 & 255) ^ 170 = 44 ^
				// 170 = 134, the same as position 44.
				StringTable.EncodedBytes[i] = (byte)(StringTable.EncodedBytes[i] ^ i ^ 170);
			}
		}

		/// <summary>
		/// Called only from the accessors, each with its own fixed index, offset and length, and
		/// never with a slot that is already filled, except when first calls overlap. It does no
		/// range checks. An offset or length outside the array surfaces as the exception thrown by
		/// Encoding.GetString, and an index outside the cache as IndexOutOfRangeException.
		/// </summary>
		private static string Decode(int index, int offset, int length)
		{
			// Reads length bytes starting at offset. Encoding.UTF8 replaces invalid byte sequences
			// with U+FFFD instead of throwing, so a slice that cuts a multi-byte character in half
			// yields replacement characters rather than an error.
			string text = Encoding.UTF8.GetString(EncodedBytes, offset, length);
			// Stored before returning, so the next call to the same accessor skips decoding. The
			// write takes no lock. Two threads making a first call at the same time can both
			// decode, and the later write replaces the earlier one with a string of the same
			// content, since both read the same bytes the same way.
			Cache[index] = text;
			return text;
		}
	}
}
