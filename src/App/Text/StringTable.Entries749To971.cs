/*
 * Lazily supplies entries 749 through 971 of StringTable, with one public static accessor per
 * entry. Each accessor reads its own slot in the shared CachedStrings store and returns that value
 * when it is not null. On a null slot it calls DecodeUtf8 with its entry number, a start position
 * and a count, and returns that result directly. The accessors share no state except CachedStrings
 * and whatever DecodeUtf8 reads, so they need no call order among themselves. Start positions here
 * are laid end to end: each entry's start is the previous entry's start plus the previous entry's
 * count, running from 20769 up to 26083.
 */
namespace App.Text;

internal partial class StringTable
{
	/// <summary>
	/// Every accessor in this part has the same shape. The number in its name is used as the
	/// CachedStrings index and as DecodeUtf8's first argument. Renumbering one of these without the
	/// other would read one slot but decode another entry's span.
	/// </summary>
	public static string GetString749()
	{
		// Reading the slot first means an entry that already holds a value costs one lookup and no
		// decoding. A slot holding an empty string is not null, so it is returned as is.
		string text = CachedStrings[749];
		// Only null counts as a miss. This method never writes CachedStrings itself, so whether a
		// later call hits the slot depends on what DecodeUtf8 does with it.
		if (text == null)
		{
			// Worked span: start 20769 with count 3 covers positions 20769, 20770 and 20771. Entry
			// 750 begins at 20772, which is 20769 + 3.
			return DecodeUtf8(749, 20769, 3);
		}
		// Hit path: the stored string is returned without touching the encoded span.
		return text;
	}

	public static string GetString750()
	{
		string text = CachedStrings[750];
		if (text == null)
		{
			// Start 20772 plus count 19 gives 20791, exactly entry 751's start. Changing a count
			// here without shifting every later start would make neighbouring spans overlap or
			// leave a gap between them.
			return DecodeUtf8(750, 20772, 19);
		}
		return text;
	}

	public static string GetString751()
	{
		string text = CachedStrings[751];
		if (text == null)
		{
			// Count 56 from start 20791 ends at 20847, where entry 752 starts.
			return DecodeUtf8(751, 20791, 56);
		}
		return text;
	}

	public static string GetString752()
	{
		string text = CachedStrings[752];
		if (text == null)
		{
			// 20847 + 16 = 20863, the start passed by entry 753.
			return DecodeUtf8(752, 20847, 16);
		}
		return text;
	}

	public static string GetString753()
	{
		string text = CachedStrings[753];
		if (text == null)
		{
			return DecodeUtf8(753, 20863, 47);
		}
		return text;
	}

	public static string GetString754()
	{
		string text = CachedStrings[754];
		if (text == null)
		{
			// Count 12 from 20910 reaches 20922, the start of entry 755.
			return DecodeUtf8(754, 20910, 12);
		}
		return text;
	}

	public static string GetString755()
	{
		string text = CachedStrings[755];
		if (text == null)
		{
			// One of the short spans: 20922 + 5 = 20927, where entry 756 picks up.
			return DecodeUtf8(755, 20922, 5);
		}
		return text;
	}

	public static string GetString756()
	{
		string text = CachedStrings[756];
		if (text == null)
		{
			return DecodeUtf8(756, 20927, 17);
		}
		return text;
	}

	public static string GetString757()
	{
		string text = CachedStrings[757];
		if (text == null)
		{
			return DecodeUtf8(757, 20944, 27);
		}
		return text;
	}

	public static string GetString758()
	{
		string text = CachedStrings[758];
		if (text == null)
		{
			// 20971 + 36 = 21007, the start used by entry 759.
			return DecodeUtf8(758, 20971, 36);
		}
		return text;
	}

	public static string GetString759()
	{
		string text = CachedStrings[759];
		if (text == null)
		{
			return DecodeUtf8(759, 21007, 8);
		}
		return text;
	}

	public static string GetString760()
	{
		string text = CachedStrings[760];
		if (text == null)
		{
			return DecodeUtf8(760, 21015, 10);
		}
		return text;
	}

	public static string GetString761()
	{
		string text = CachedStrings[761];
		if (text == null)
		{
			return DecodeUtf8(761, 21025, 18);
		}
		return text;
	}

	public static string GetString762()
	{
		string text = CachedStrings[762];
		if (text == null)
		{
			// Count 37 from 21043 ends at 21080, entry 763's start.
			return DecodeUtf8(762, 21043, 37);
		}
		return text;
	}

	public static string GetString763()
	{
		string text = CachedStrings[763];
		if (text == null)
		{
			return DecodeUtf8(763, 21080, 10);
		}
		return text;
	}

	public static string GetString764()
	{
		string text = CachedStrings[764];
		if (text == null)
		{
			return DecodeUtf8(764, 21090, 14);
		}
		return text;
	}

	public static string GetString765()
	{
		string text = CachedStrings[765];
		if (text == null)
		{
			return DecodeUtf8(765, 21104, 18);
		}
		return text;
	}

	public static string GetString766()
	{
		string text = CachedStrings[766];
		if (text == null)
		{
			// 21122 + 45 = 21167, so entry 767 starts right after this span.
			return DecodeUtf8(766, 21122, 45);
		}
		return text;
	}

	public static string GetString767()
	{
		string text = CachedStrings[767];
		if (text == null)
		{
			return DecodeUtf8(767, 21167, 12);
		}
		return text;
	}

	public static string GetString768()
	{
		string text = CachedStrings[768];
		if (text == null)
		{
			return DecodeUtf8(768, 21179, 21);
		}
		return text;
	}

	public static string GetString769()
	{
		string text = CachedStrings[769];
		if (text == null)
		{
			// Start 21200 plus 52 gives 21252, which entry 770 passes as its start.
			return DecodeUtf8(769, 21200, 52);
		}
		return text;
	}

	public static string GetString770()
	{
		string text = CachedStrings[770];
		if (text == null)
		{
			// 21252 + 55 = 21307, entry 771's start. Two fairly long spans sit back to back here.
			return DecodeUtf8(770, 21252, 55);
		}
		return text;
	}

	public static string GetString771()
	{
		string text = CachedStrings[771];
		if (text == null)
		{
			return DecodeUtf8(771, 21307, 7);
		}
		return text;
	}

	public static string GetString772()
	{
		string text = CachedStrings[772];
		if (text == null)
		{
			return DecodeUtf8(772, 21314, 4);
		}
		return text;
	}

	public static string GetString773()
	{
		string text = CachedStrings[773];
		if (text == null)
		{
			return DecodeUtf8(773, 21318, 12);
		}
		return text;
	}

	public static string GetString774()
	{
		string text = CachedStrings[774];
		if (text == null)
		{
			// Count 56 from 21330 ends at 21386, the start of entry 775.
			return DecodeUtf8(774, 21330, 56);
		}
		return text;
	}

	public static string GetString775()
	{
		string text = CachedStrings[775];
		if (text == null)
		{
			return DecodeUtf8(775, 21386, 22);
		}
		return text;
	}

	public static string GetString776()
	{
		string text = CachedStrings[776];
		if (text == null)
		{
			return DecodeUtf8(776, 21408, 45);
		}
		return text;
	}

	public static string GetString777()
	{
		string text = CachedStrings[777];
		if (text == null)
		{
			return DecodeUtf8(777, 21453, 12);
		}
		return text;
	}

	public static string GetString778()
	{
		string text = CachedStrings[778];
		if (text == null)
		{
			return DecodeUtf8(778, 21465, 5);
		}
		return text;
	}

	public static string GetString779()
	{
		string text = CachedStrings[779];
		if (text == null)
		{
			// Entry 779 spans 83 positions: 21470 + 83 = 21553, the start of entry 780.
			return DecodeUtf8(779, 21470, 83);
		}
		return text;
	}

	public static string GetString780()
	{
		string text = CachedStrings[780];
		if (text == null)
		{
			// 21553 + 68 = 21621, where entry 781 begins.
			return DecodeUtf8(780, 21553, 68);
		}
		return text;
	}

	public static string GetString781()
	{
		string text = CachedStrings[781];
		if (text == null)
		{
			return DecodeUtf8(781, 21621, 32);
		}
		return text;
	}

	public static string GetString782()
	{
		string text = CachedStrings[782];
		if (text == null)
		{
			return DecodeUtf8(782, 21653, 25);
		}
		return text;
	}

	public static string GetString783()
	{
		string text = CachedStrings[783];
		if (text == null)
		{
			return DecodeUtf8(783, 21678, 16);
		}
		return text;
	}

	public static string GetString784()
	{
		string text = CachedStrings[784];
		if (text == null)
		{
			return DecodeUtf8(784, 21694, 18);
		}
		return text;
	}

	/// <summary>
	/// Entry 785 has the largest count among entries 749 to 903, at 132.
	/// </summary>
	public static string GetString785()
	{
		string text = CachedStrings[785];
		if (text == null)
		{
			// Start 21712 plus 132 gives 21844, entry 786's start. Even this long span keeps the
			// end-to-end layout.
			return DecodeUtf8(785, 21712, 132);
		}
		return text;
	}

	public static string GetString786()
	{
		string text = CachedStrings[786];
		if (text == null)
		{
			return DecodeUtf8(786, 21844, 24);
		}
		return text;
	}

	public static string GetString787()
	{
		string text = CachedStrings[787];
		if (text == null)
		{
			return DecodeUtf8(787, 21868, 51);
		}
		return text;
	}

	public static string GetString788()
	{
		string text = CachedStrings[788];
		if (text == null)
		{
			return DecodeUtf8(788, 21919, 15);
		}
		return text;
	}

	public static string GetString789()
	{
		string text = CachedStrings[789];
		if (text == null)
		{
			return DecodeUtf8(789, 21934, 10);
		}
		return text;
	}

	public static string GetString790()
	{
		string text = CachedStrings[790];
		if (text == null)
		{
			return DecodeUtf8(790, 21944, 16);
		}
		return text;
	}

	public static string GetString791()
	{
		string text = CachedStrings[791];
		if (text == null)
		{
			return DecodeUtf8(791, 21960, 30);
		}
		return text;
	}

	public static string GetString792()
	{
		string text = CachedStrings[792];
		if (text == null)
		{
			// 21990 + 57 = 22047, the start of entry 793.
			return DecodeUtf8(792, 21990, 57);
		}
		return text;
	}

	public static string GetString793()
	{
		string text = CachedStrings[793];
		if (text == null)
		{
			return DecodeUtf8(793, 22047, 52);
		}
		return text;
	}

	public static string GetString794()
	{
		string text = CachedStrings[794];
		if (text == null)
		{
			// Count 66 from 22099 ends at 22165, where the four-long entry 795 starts.
			return DecodeUtf8(794, 22099, 66);
		}
		return text;
	}

	public static string GetString795()
	{
		string text = CachedStrings[795];
		if (text == null)
		{
			return DecodeUtf8(795, 22165, 4);
		}
		return text;
	}

	public static string GetString796()
	{
		string text = CachedStrings[796];
		if (text == null)
		{
			return DecodeUtf8(796, 22169, 13);
		}
		return text;
	}

	public static string GetString797()
	{
		string text = CachedStrings[797];
		if (text == null)
		{
			return DecodeUtf8(797, 22182, 24);
		}
		return text;
	}

	public static string GetString798()
	{
		string text = CachedStrings[798];
		if (text == null)
		{
			return DecodeUtf8(798, 22206, 4);
		}
		return text;
	}

	public static string GetString799()
	{
		string text = CachedStrings[799];
		if (text == null)
		{
			return DecodeUtf8(799, 22210, 13);
		}
		return text;
	}

	/// <summary>
	/// Entry 800 is among the shortest non-empty spans in this part, with a count of 2.
	/// </summary>
	public static string GetString800()
	{
		string text = CachedStrings[800];
		if (text == null)
		{
			// 22223 + 2 = 22225, entry 801's start.
			return DecodeUtf8(800, 22223, 2);
		}
		return text;
	}

	public static string GetString801()
	{
		string text = CachedStrings[801];
		if (text == null)
		{
			return DecodeUtf8(801, 22225, 16);
		}
		return text;
	}

	public static string GetString802()
	{
		string text = CachedStrings[802];
		if (text == null)
		{
			return DecodeUtf8(802, 22241, 10);
		}
		return text;
	}

	public static string GetString803()
	{
		string text = CachedStrings[803];
		if (text == null)
		{
			return DecodeUtf8(803, 22251, 39);
		}
		return text;
	}

	public static string GetString804()
	{
		string text = CachedStrings[804];
		if (text == null)
		{
			// Start 22290 plus 58 gives 22348, the start of entry 805.
			return DecodeUtf8(804, 22290, 58);
		}
		return text;
	}

	public static string GetString805()
	{
		string text = CachedStrings[805];
		if (text == null)
		{
			return DecodeUtf8(805, 22348, 11);
		}
		return text;
	}

	public static string GetString806()
	{
		string text = CachedStrings[806];
		if (text == null)
		{
			return DecodeUtf8(806, 22359, 17);
		}
		return text;
	}

	public static string GetString807()
	{
		string text = CachedStrings[807];
		if (text == null)
		{
			return DecodeUtf8(807, 22376, 5);
		}
		return text;
	}

	public static string GetString808()
	{
		string text = CachedStrings[808];
		if (text == null)
		{
			return DecodeUtf8(808, 22381, 4);
		}
		return text;
	}

	public static string GetString809()
	{
		string text = CachedStrings[809];
		if (text == null)
		{
			return DecodeUtf8(809, 22385, 14);
		}
		return text;
	}

	public static string GetString810()
	{
		string text = CachedStrings[810];
		if (text == null)
		{
			return DecodeUtf8(810, 22399, 34);
		}
		return text;
	}

	public static string GetString811()
	{
		string text = CachedStrings[811];
		if (text == null)
		{
			return DecodeUtf8(811, 22433, 26);
		}
		return text;
	}

	public static string GetString812()
	{
		string text = CachedStrings[812];
		if (text == null)
		{
			// 22459 + 66 = 22525, where entry 813 starts.
			return DecodeUtf8(812, 22459, 66);
		}
		return text;
	}

	public static string GetString813()
	{
		string text = CachedStrings[813];
		if (text == null)
		{
			return DecodeUtf8(813, 22525, 5);
		}
		return text;
	}

	public static string GetString814()
	{
		string text = CachedStrings[814];
		if (text == null)
		{
			return DecodeUtf8(814, 22530, 21);
		}
		return text;
	}

	public static string GetString815()
	{
		string text = CachedStrings[815];
		if (text == null)
		{
			return DecodeUtf8(815, 22551, 35);
		}
		return text;
	}

	public static string GetString816()
	{
		string text = CachedStrings[816];
		if (text == null)
		{
			return DecodeUtf8(816, 22586, 22);
		}
		return text;
	}

	public static string GetString817()
	{
		string text = CachedStrings[817];
		if (text == null)
		{
			return DecodeUtf8(817, 22608, 43);
		}
		return text;
	}

	public static string GetString818()
	{
		string text = CachedStrings[818];
		if (text == null)
		{
			// Entry 818 spans 108 positions: 22651 + 108 = 22759, entry 819's start.
			return DecodeUtf8(818, 22651, 108);
		}
		return text;
	}

	public static string GetString819()
	{
		string text = CachedStrings[819];
		if (text == null)
		{
			return DecodeUtf8(819, 22759, 53);
		}
		return text;
	}

	public static string GetString820()
	{
		string text = CachedStrings[820];
		if (text == null)
		{
			return DecodeUtf8(820, 22812, 8);
		}
		return text;
	}

	public static string GetString821()
	{
		string text = CachedStrings[821];
		if (text == null)
		{
			return DecodeUtf8(821, 22820, 3);
		}
		return text;
	}

	public static string GetString822()
	{
		string text = CachedStrings[822];
		if (text == null)
		{
			return DecodeUtf8(822, 22823, 12);
		}
		return text;
	}

	public static string GetString823()
	{
		string text = CachedStrings[823];
		if (text == null)
		{
			return DecodeUtf8(823, 22835, 15);
		}
		return text;
	}

	public static string GetString824()
	{
		string text = CachedStrings[824];
		if (text == null)
		{
			// A count of 2 again: 22850 + 2 = 22852, where entry 825 begins.
			return DecodeUtf8(824, 22850, 2);
		}
		return text;
	}

	public static string GetString825()
	{
		string text = CachedStrings[825];
		if (text == null)
		{
			// 22852 + 75 = 22927, the start of entry 826.
			return DecodeUtf8(825, 22852, 75);
		}
		return text;
	}

	public static string GetString826()
	{
		string text = CachedStrings[826];
		if (text == null)
		{
			// Count 82 from 22927 reaches 23009, entry 827's start.
			return DecodeUtf8(826, 22927, 82);
		}
		return text;
	}

	public static string GetString827()
	{
		string text = CachedStrings[827];
		if (text == null)
		{
			return DecodeUtf8(827, 23009, 58);
		}
		return text;
	}

	public static string GetString828()
	{
		string text = CachedStrings[828];
		if (text == null)
		{
			// 23067 + 63 = 23130, the start of entry 829.
			return DecodeUtf8(828, 23067, 63);
		}
		return text;
	}

	public static string GetString829()
	{
		string text = CachedStrings[829];
		if (text == null)
		{
			return DecodeUtf8(829, 23130, 8);
		}
		return text;
	}

	public static string GetString830()
	{
		string text = CachedStrings[830];
		if (text == null)
		{
			return DecodeUtf8(830, 23138, 12);
		}
		return text;
	}

	public static string GetString831()
	{
		string text = CachedStrings[831];
		if (text == null)
		{
			return DecodeUtf8(831, 23150, 5);
		}
		return text;
	}

	public static string GetString832()
	{
		string text = CachedStrings[832];
		if (text == null)
		{
			return DecodeUtf8(832, 23155, 4);
		}
		return text;
	}

	public static string GetString833()
	{
		string text = CachedStrings[833];
		if (text == null)
		{
			// 23159 + 20 = 23179, where entry 834 starts.
			return DecodeUtf8(833, 23159, 20);
		}
		return text;
	}

	public static string GetString834()
	{
		string text = CachedStrings[834];
		if (text == null)
		{
			return DecodeUtf8(834, 23179, 7);
		}
		return text;
	}

	public static string GetString835()
	{
		string text = CachedStrings[835];
		if (text == null)
		{
			return DecodeUtf8(835, 23186, 5);
		}
		return text;
	}

	public static string GetString836()
	{
		string text = CachedStrings[836];
		if (text == null)
		{
			return DecodeUtf8(836, 23191, 10);
		}
		return text;
	}

	public static string GetString837()
	{
		string text = CachedStrings[837];
		if (text == null)
		{
			return DecodeUtf8(837, 23201, 8);
		}
		return text;
	}

	public static string GetString838()
	{
		string text = CachedStrings[838];
		if (text == null)
		{
			return DecodeUtf8(838, 23209, 2);
		}
		return text;
	}

	public static string GetString839()
	{
		string text = CachedStrings[839];
		if (text == null)
		{
			return DecodeUtf8(839, 23211, 6);
		}
		return text;
	}

	public static string GetString840()
	{
		string text = CachedStrings[840];
		if (text == null)
		{
			return DecodeUtf8(840, 23217, 9);
		}
		return text;
	}

	public static string GetString841()
	{
		string text = CachedStrings[841];
		if (text == null)
		{
			return DecodeUtf8(841, 23226, 3);
		}
		return text;
	}

	public static string GetString842()
	{
		string text = CachedStrings[842];
		if (text == null)
		{
			// Entries 841 and 842 both use count 3: 23226 to 23229, then 23229 to 23232.
			return DecodeUtf8(842, 23229, 3);
		}
		return text;
	}

	public static string GetString843()
	{
		string text = CachedStrings[843];
		if (text == null)
		{
			return DecodeUtf8(843, 23232, 6);
		}
		return text;
	}

	public static string GetString844()
	{
		string text = CachedStrings[844];
		if (text == null)
		{
			return DecodeUtf8(844, 23238, 7);
		}
		return text;
	}

	public static string GetString845()
	{
		string text = CachedStrings[845];
		if (text == null)
		{
			return DecodeUtf8(845, 23245, 5);
		}
		return text;
	}

	public static string GetString846()
	{
		string text = CachedStrings[846];
		if (text == null)
		{
			return DecodeUtf8(846, 23250, 3);
		}
		return text;
	}

	public static string GetString847()
	{
		string text = CachedStrings[847];
		if (text == null)
		{
			return DecodeUtf8(847, 23253, 3);
		}
		return text;
	}

	public static string GetString848()
	{
		string text = CachedStrings[848];
		if (text == null)
		{
			// Entries 846 to 848 step by 3 each, at 23250, 23253 and 23256, so this span ends at
			// 23259, entry 849's start.
			return DecodeUtf8(848, 23256, 3);
		}
		return text;
	}

	public static string GetString849()
	{
		string text = CachedStrings[849];
		if (text == null)
		{
			return DecodeUtf8(849, 23259, 5);
		}
		return text;
	}

	public static string GetString850()
	{
		string text = CachedStrings[850];
		if (text == null)
		{
			return DecodeUtf8(850, 23264, 3);
		}
		return text;
	}

	public static string GetString851()
	{
		string text = CachedStrings[851];
		if (text == null)
		{
			return DecodeUtf8(851, 23267, 3);
		}
		return text;
	}

	public static string GetString852()
	{
		string text = CachedStrings[852];
		if (text == null)
		{
			return DecodeUtf8(852, 23270, 4);
		}
		return text;
	}

	public static string GetString853()
	{
		string text = CachedStrings[853];
		if (text == null)
		{
			return DecodeUtf8(853, 23274, 8);
		}
		return text;
	}

	public static string GetString854()
	{
		string text = CachedStrings[854];
		if (text == null)
		{
			return DecodeUtf8(854, 23282, 6);
		}
		return text;
	}

	public static string GetString855()
	{
		string text = CachedStrings[855];
		if (text == null)
		{
			return DecodeUtf8(855, 23288, 3);
		}
		return text;
	}

	public static string GetString856()
	{
		string text = CachedStrings[856];
		if (text == null)
		{
			return DecodeUtf8(856, 23291, 5);
		}
		return text;
	}

	public static string GetString857()
	{
		string text = CachedStrings[857];
		if (text == null)
		{
			return DecodeUtf8(857, 23296, 7);
		}
		return text;
	}

	public static string GetString858()
	{
		string text = CachedStrings[858];
		if (text == null)
		{
			return DecodeUtf8(858, 23303, 7);
		}
		return text;
	}

	public static string GetString859()
	{
		string text = CachedStrings[859];
		if (text == null)
		{
			return DecodeUtf8(859, 23310, 4);
		}
		return text;
	}

	public static string GetString860()
	{
		string text = CachedStrings[860];
		if (text == null)
		{
			// Count 22 from 23314 ends at 23336, the start of entry 861.
			return DecodeUtf8(860, 23314, 22);
		}
		return text;
	}

	public static string GetString861()
	{
		string text = CachedStrings[861];
		if (text == null)
		{
			return DecodeUtf8(861, 23336, 18);
		}
		return text;
	}

	public static string GetString862()
	{
		string text = CachedStrings[862];
		if (text == null)
		{
			// Entries 861 and 862 both use count 18: 23336 to 23354, then 23354 to 23372.
			return DecodeUtf8(862, 23354, 18);
		}
		return text;
	}

	public static string GetString863()
	{
		string text = CachedStrings[863];
		if (text == null)
		{
			return DecodeUtf8(863, 23372, 3);
		}
		return text;
	}

	public static string GetString864()
	{
		string text = CachedStrings[864];
		if (text == null)
		{
			return DecodeUtf8(864, 23375, 3);
		}
		return text;
	}

	public static string GetString865()
	{
		string text = CachedStrings[865];
		if (text == null)
		{
			return DecodeUtf8(865, 23378, 6);
		}
		return text;
	}

	public static string GetString866()
	{
		string text = CachedStrings[866];
		if (text == null)
		{
			// 23384 + 53 = 23437, where entry 867 begins.
			return DecodeUtf8(866, 23384, 53);
		}
		return text;
	}

	public static string GetString867()
	{
		string text = CachedStrings[867];
		if (text == null)
		{
			return DecodeUtf8(867, 23437, 12);
		}
		return text;
	}

	public static string GetString868()
	{
		string text = CachedStrings[868];
		if (text == null)
		{
			return DecodeUtf8(868, 23449, 12);
		}
		return text;
	}

	public static string GetString869()
	{
		string text = CachedStrings[869];
		if (text == null)
		{
			return DecodeUtf8(869, 23461, 15);
		}
		return text;
	}

	public static string GetString870()
	{
		string text = CachedStrings[870];
		if (text == null)
		{
			return DecodeUtf8(870, 23476, 8);
		}
		return text;
	}

	public static string GetString871()
	{
		string text = CachedStrings[871];
		if (text == null)
		{
			return DecodeUtf8(871, 23484, 9);
		}
		return text;
	}

	public static string GetString872()
	{
		string text = CachedStrings[872];
		if (text == null)
		{
			return DecodeUtf8(872, 23493, 12);
		}
		return text;
	}

	public static string GetString873()
	{
		string text = CachedStrings[873];
		if (text == null)
		{
			return DecodeUtf8(873, 23505, 15);
		}
		return text;
	}

	public static string GetString874()
	{
		string text = CachedStrings[874];
		if (text == null)
		{
			return DecodeUtf8(874, 23520, 3);
		}
		return text;
	}

	public static string GetString875()
	{
		string text = CachedStrings[875];
		if (text == null)
		{
			// 23523 + 28 = 23551, the start of entry 876.
			return DecodeUtf8(875, 23523, 28);
		}
		return text;
	}

	public static string GetString876()
	{
		string text = CachedStrings[876];
		if (text == null)
		{
			return DecodeUtf8(876, 23551, 38);
		}
		return text;
	}

	public static string GetString877()
	{
		string text = CachedStrings[877];
		if (text == null)
		{
			return DecodeUtf8(877, 23589, 14);
		}
		return text;
	}

	public static string GetString878()
	{
		string text = CachedStrings[878];
		if (text == null)
		{
			return DecodeUtf8(878, 23603, 18);
		}
		return text;
	}

	public static string GetString879()
	{
		string text = CachedStrings[879];
		if (text == null)
		{
			return DecodeUtf8(879, 23621, 28);
		}
		return text;
	}

	public static string GetString880()
	{
		string text = CachedStrings[880];
		if (text == null)
		{
			return DecodeUtf8(880, 23649, 20);
		}
		return text;
	}

	public static string GetString881()
	{
		string text = CachedStrings[881];
		if (text == null)
		{
			// Start 23669 plus 47 gives 23716, entry 882's start.
			return DecodeUtf8(881, 23669, 47);
		}
		return text;
	}

	public static string GetString882()
	{
		string text = CachedStrings[882];
		if (text == null)
		{
			return DecodeUtf8(882, 23716, 5);
		}
		return text;
	}

	public static string GetString883()
	{
		string text = CachedStrings[883];
		if (text == null)
		{
			return DecodeUtf8(883, 23721, 7);
		}
		return text;
	}

	public static string GetString884()
	{
		string text = CachedStrings[884];
		if (text == null)
		{
			return DecodeUtf8(884, 23728, 7);
		}
		return text;
	}

	public static string GetString885()
	{
		string text = CachedStrings[885];
		if (text == null)
		{
			return DecodeUtf8(885, 23735, 12);
		}
		return text;
	}

	public static string GetString886()
	{
		string text = CachedStrings[886];
		if (text == null)
		{
			return DecodeUtf8(886, 23747, 9);
		}
		return text;
	}

	public static string GetString887()
	{
		string text = CachedStrings[887];
		if (text == null)
		{
			return DecodeUtf8(887, 23756, 9);
		}
		return text;
	}

	public static string GetString888()
	{
		string text = CachedStrings[888];
		if (text == null)
		{
			return DecodeUtf8(888, 23765, 3);
		}
		return text;
	}

	public static string GetString889()
	{
		string text = CachedStrings[889];
		if (text == null)
		{
			return DecodeUtf8(889, 23768, 5);
		}
		return text;
	}

	public static string GetString890()
	{
		string text = CachedStrings[890];
		if (text == null)
		{
			return DecodeUtf8(890, 23773, 3);
		}
		return text;
	}

	public static string GetString891()
	{
		string text = CachedStrings[891];
		if (text == null)
		{
			return DecodeUtf8(891, 23776, 6);
		}
		return text;
	}

	public static string GetString892()
	{
		string text = CachedStrings[892];
		if (text == null)
		{
			return DecodeUtf8(892, 23782, 6);
		}
		return text;
	}

	public static string GetString893()
	{
		string text = CachedStrings[893];
		if (text == null)
		{
			// 23788 + 23 = 23811, where entry 894 starts.
			return DecodeUtf8(893, 23788, 23);
		}
		return text;
	}

	public static string GetString894()
	{
		string text = CachedStrings[894];
		if (text == null)
		{
			return DecodeUtf8(894, 23811, 14);
		}
		return text;
	}

	public static string GetString895()
	{
		string text = CachedStrings[895];
		if (text == null)
		{
			return DecodeUtf8(895, 23825, 8);
		}
		return text;
	}

	public static string GetString896()
	{
		string text = CachedStrings[896];
		if (text == null)
		{
			return DecodeUtf8(896, 23833, 4);
		}
		return text;
	}

	public static string GetString897()
	{
		string text = CachedStrings[897];
		if (text == null)
		{
			return DecodeUtf8(897, 23837, 21);
		}
		return text;
	}

	public static string GetString898()
	{
		string text = CachedStrings[898];
		if (text == null)
		{
			return DecodeUtf8(898, 23858, 8);
		}
		return text;
	}

	public static string GetString899()
	{
		string text = CachedStrings[899];
		if (text == null)
		{
			return DecodeUtf8(899, 23866, 3);
		}
		return text;
	}

	public static string GetString900()
	{
		string text = CachedStrings[900];
		if (text == null)
		{
			return DecodeUtf8(900, 23869, 11);
		}
		return text;
	}

	public static string GetString901()
	{
		string text = CachedStrings[901];
		if (text == null)
		{
			return DecodeUtf8(901, 23880, 30);
		}
		return text;
	}

	public static string GetString902()
	{
		string text = CachedStrings[902];
		if (text == null)
		{
			// 23910 + 30 = 23940, the start of entry 903. This is the same count as entry 901 just
			// before it.
			return DecodeUtf8(902, 23910, 30);
		}
		return text;
	}

	public static string GetString903()
	{
		string text = CachedStrings[903];
		if (text == null)
		{
			return DecodeUtf8(903, 23940, 12);
		}
		return text;
	}

	/// <summary>
	/// Entry 904 uses the largest count in this part, 207. Entries 906, 916 and 933 use the same
	/// count.
	/// </summary>
	public static string GetString904()
	{
		string text = CachedStrings[904];
		if (text == null)
		{
			// 23952 + 207 = 24159, the start of entry 905.
			return DecodeUtf8(904, 23952, 207);
		}
		return text;
	}

	public static string GetString905()
	{
		string text = CachedStrings[905];
		if (text == null)
		{
			// Count 81 from 24159 ends at 24240, where entry 906 begins.
			return DecodeUtf8(905, 24159, 81);
		}
		return text;
	}

	public static string GetString906()
	{
		string text = CachedStrings[906];
		if (text == null)
		{
			// A second 207-long span: 24240 + 207 = 24447, entry 907's start.
			return DecodeUtf8(906, 24240, 207);
		}
		return text;
	}

	public static string GetString907()
	{
		string text = CachedStrings[907];
		if (text == null)
		{
			return DecodeUtf8(907, 24447, 36);
		}
		return text;
	}

	public static string GetString908()
	{
		string text = CachedStrings[908];
		if (text == null)
		{
			return DecodeUtf8(908, 24483, 26);
		}
		return text;
	}

	public static string GetString909()
	{
		string text = CachedStrings[909];
		if (text == null)
		{
			return DecodeUtf8(909, 24509, 36);
		}
		return text;
	}

	public static string GetString910()
	{
		string text = CachedStrings[910];
		if (text == null)
		{
			return DecodeUtf8(910, 24545, 27);
		}
		return text;
	}

	public static string GetString911()
	{
		string text = CachedStrings[911];
		if (text == null)
		{
			// 24572 + 74 = 24646, the start of entry 912.
			return DecodeUtf8(911, 24572, 74);
		}
		return text;
	}

	public static string GetString912()
	{
		string text = CachedStrings[912];
		if (text == null)
		{
			return DecodeUtf8(912, 24646, 37);
		}
		return text;
	}

	public static string GetString913()
	{
		string text = CachedStrings[913];
		if (text == null)
		{
			return DecodeUtf8(913, 24683, 28);
		}
		return text;
	}

	public static string GetString914()
	{
		string text = CachedStrings[914];
		if (text == null)
		{
			// Entries 914 and 915 both use count 73: 24711 to 24784, then 24784 to 24857.
			return DecodeUtf8(914, 24711, 73);
		}
		return text;
	}

	public static string GetString915()
	{
		string text = CachedStrings[915];
		if (text == null)
		{
			return DecodeUtf8(915, 24784, 73);
		}
		return text;
	}

	public static string GetString916()
	{
		string text = CachedStrings[916];
		if (text == null)
		{
			// Third 207-long span: 24857 + 207 = 25064, entry 917's start.
			return DecodeUtf8(916, 24857, 207);
		}
		return text;
	}

	public static string GetString917()
	{
		string text = CachedStrings[917];
		if (text == null)
		{
			return DecodeUtf8(917, 25064, 29);
		}
		return text;
	}

	public static string GetString918()
	{
		string text = CachedStrings[918];
		if (text == null)
		{
			return DecodeUtf8(918, 25093, 19);
		}
		return text;
	}

	public static string GetString919()
	{
		string text = CachedStrings[919];
		if (text == null)
		{
			return DecodeUtf8(919, 25112, 29);
		}
		return text;
	}

	public static string GetString920()
	{
		string text = CachedStrings[920];
		if (text == null)
		{
			return DecodeUtf8(920, 25141, 23);
		}
		return text;
	}

	public static string GetString921()
	{
		string text = CachedStrings[921];
		if (text == null)
		{
			return DecodeUtf8(921, 25164, 19);
		}
		return text;
	}

	public static string GetString922()
	{
		string text = CachedStrings[922];
		if (text == null)
		{
			return DecodeUtf8(922, 25183, 17);
		}
		return text;
	}

	public static string GetString923()
	{
		string text = CachedStrings[923];
		if (text == null)
		{
			return DecodeUtf8(923, 25200, 26);
		}
		return text;
	}

	public static string GetString924()
	{
		string text = CachedStrings[924];
		if (text == null)
		{
			return DecodeUtf8(924, 25226, 23);
		}
		return text;
	}

	public static string GetString925()
	{
		string text = CachedStrings[925];
		if (text == null)
		{
			return DecodeUtf8(925, 25249, 17);
		}
		return text;
	}

	public static string GetString926()
	{
		string text = CachedStrings[926];
		if (text == null)
		{
			return DecodeUtf8(926, 25266, 16);
		}
		return text;
	}

	public static string GetString927()
	{
		string text = CachedStrings[927];
		if (text == null)
		{
			// 25282 + 73 = 25355, where entry 928 begins.
			return DecodeUtf8(927, 25282, 73);
		}
		return text;
	}

	/// <summary>
	/// Entries 928 to 932 each use count 36, so their starts step by 36: 25355, 25391, 25427, 25463
	/// and 25499.
	/// </summary>
	public static string GetString928()
	{
		string text = CachedStrings[928];
		if (text == null)
		{
			return DecodeUtf8(928, 25355, 36);
		}
		return text;
	}

	public static string GetString929()
	{
		string text = CachedStrings[929];
		if (text == null)
		{
			return DecodeUtf8(929, 25391, 36);
		}
		return text;
	}

	public static string GetString930()
	{
		string text = CachedStrings[930];
		if (text == null)
		{
			return DecodeUtf8(930, 25427, 36);
		}
		return text;
	}

	public static string GetString931()
	{
		string text = CachedStrings[931];
		if (text == null)
		{
			return DecodeUtf8(931, 25463, 36);
		}
		return text;
	}

	public static string GetString932()
	{
		string text = CachedStrings[932];
		if (text == null)
		{
			// Last of the 36-long run: 25499 + 36 = 25535, entry 933's start.
			return DecodeUtf8(932, 25499, 36);
		}
		return text;
	}

	public static string GetString933()
	{
		string text = CachedStrings[933];
		if (text == null)
		{
			// Fourth 207-long span: 25535 + 207 = 25742, where entry 934 starts.
			return DecodeUtf8(933, 25535, 207);
		}
		return text;
	}

	public static string GetString934()
	{
		string text = CachedStrings[934];
		if (text == null)
		{
			// 25742 + 4 = 25746, entry 935's start.
			return DecodeUtf8(934, 25742, 4);
		}
		return text;
	}

	public static string GetString935()
	{
		string text = CachedStrings[935];
		if (text == null)
		{
			return DecodeUtf8(935, 25746, 5);
		}
		return text;
	}

	public static string GetString936()
	{
		string text = CachedStrings[936];
		if (text == null)
		{
			return DecodeUtf8(936, 25751, 3);
		}
		return text;
	}

	public static string GetString937()
	{
		string text = CachedStrings[937];
		if (text == null)
		{
			return DecodeUtf8(937, 25754, 4);
		}
		return text;
	}

	public static string GetString938()
	{
		string text = CachedStrings[938];
		if (text == null)
		{
			return DecodeUtf8(938, 25758, 7);
		}
		return text;
	}

	public static string GetString939()
	{
		string text = CachedStrings[939];
		if (text == null)
		{
			return DecodeUtf8(939, 25765, 3);
		}
		return text;
	}

	public static string GetString940()
	{
		string text = CachedStrings[940];
		if (text == null)
		{
			return DecodeUtf8(940, 25768, 7);
		}
		return text;
	}

	public static string GetString941()
	{
		string text = CachedStrings[941];
		if (text == null)
		{
			return DecodeUtf8(941, 25775, 11);
		}
		return text;
	}

	public static string GetString942()
	{
		string text = CachedStrings[942];
		if (text == null)
		{
			return DecodeUtf8(942, 25786, 6);
		}
		return text;
	}

	public static string GetString943()
	{
		string text = CachedStrings[943];
		if (text == null)
		{
			return DecodeUtf8(943, 25792, 12);
		}
		return text;
	}

	public static string GetString944()
	{
		string text = CachedStrings[944];
		if (text == null)
		{
			return DecodeUtf8(944, 25804, 12);
		}
		return text;
	}

	public static string GetString945()
	{
		string text = CachedStrings[945];
		if (text == null)
		{
			return DecodeUtf8(945, 25816, 7);
		}
		return text;
	}

	public static string GetString946()
	{
		string text = CachedStrings[946];
		if (text == null)
		{
			return DecodeUtf8(946, 25823, 6);
		}
		return text;
	}

	public static string GetString947()
	{
		string text = CachedStrings[947];
		if (text == null)
		{
			return DecodeUtf8(947, 25829, 6);
		}
		return text;
	}

	public static string GetString948()
	{
		string text = CachedStrings[948];
		if (text == null)
		{
			return DecodeUtf8(948, 25835, 6);
		}
		return text;
	}

	public static string GetString949()
	{
		string text = CachedStrings[949];
		if (text == null)
		{
			return DecodeUtf8(949, 25841, 10);
		}
		return text;
	}

	public static string GetString950()
	{
		string text = CachedStrings[950];
		if (text == null)
		{
			return DecodeUtf8(950, 25851, 16);
		}
		return text;
	}

	public static string GetString951()
	{
		string text = CachedStrings[951];
		if (text == null)
		{
			return DecodeUtf8(951, 25867, 11);
		}
		return text;
	}

	public static string GetString952()
	{
		string text = CachedStrings[952];
		if (text == null)
		{
			return DecodeUtf8(952, 25878, 6);
		}
		return text;
	}

	public static string GetString953()
	{
		string text = CachedStrings[953];
		if (text == null)
		{
			return DecodeUtf8(953, 25884, 13);
		}
		return text;
	}

	public static string GetString954()
	{
		string text = CachedStrings[954];
		if (text == null)
		{
			return DecodeUtf8(954, 25897, 11);
		}
		return text;
	}

	public static string GetString955()
	{
		string text = CachedStrings[955];
		if (text == null)
		{
			return DecodeUtf8(955, 25908, 11);
		}
		return text;
	}

	public static string GetString956()
	{
		string text = CachedStrings[956];
		if (text == null)
		{
			return DecodeUtf8(956, 25919, 10);
		}
		return text;
	}

	public static string GetString957()
	{
		string text = CachedStrings[957];
		if (text == null)
		{
			return DecodeUtf8(957, 25929, 9);
		}
		return text;
	}

	public static string GetString958()
	{
		string text = CachedStrings[958];
		if (text == null)
		{
			return DecodeUtf8(958, 25938, 20);
		}
		return text;
	}

	public static string GetString959()
	{
		string text = CachedStrings[959];
		if (text == null)
		{
			return DecodeUtf8(959, 25958, 10);
		}
		return text;
	}

	public static string GetString960()
	{
		string text = CachedStrings[960];
		if (text == null)
		{
			// Count 67 from 25968 ends at 26035, the start of entry 961.
			return DecodeUtf8(960, 25968, 67);
		}
		return text;
	}

	public static string GetString961()
	{
		string text = CachedStrings[961];
		if (text == null)
		{
			return DecodeUtf8(961, 26035, 10);
		}
		return text;
	}

	public static string GetString962()
	{
		string text = CachedStrings[962];
		if (text == null)
		{
			return DecodeUtf8(962, 26045, 23);
		}
		return text;
	}

	public static string GetString963()
	{
		string text = CachedStrings[963];
		if (text == null)
		{
			// 26068 + 15 = 26083. This is the end of the last non-empty span in this part and the
			// start shared by entries 964 to 971.
			return DecodeUtf8(963, 26068, 15);
		}
		return text;
	}

	/// <summary>
	/// From here to the end of the part, each entry passes start 26083 and count 0, so no entry
	/// after 963 advances the start position.
	/// </summary>
	public static string GetString964()
	{
		string text = CachedStrings[964];
		if (text == null)
		{
			// The span for this count is empty. What DecodeUtf8 returns for it is decided inside
			// DecodeUtf8.
			return DecodeUtf8(964, 26083, 0);
		}
		return text;
	}

	public static string GetString965()
	{
		string text = CachedStrings[965];
		if (text == null)
		{
			// Same start and zero count as entry 964. The only argument that differs is the entry
			// number.
			return DecodeUtf8(965, 26083, 0);
		}
		return text;
	}

	public static string GetString966()
	{
		string text = CachedStrings[966];
		if (text == null)
		{
			return DecodeUtf8(966, 26083, 0);
		}
		return text;
	}

	public static string GetString967()
	{
		string text = CachedStrings[967];
		if (text == null)
		{
			return DecodeUtf8(967, 26083, 0);
		}
		return text;
	}

	public static string GetString968()
	{
		string text = CachedStrings[968];
		if (text == null)
		{
			// Entries 964 to 971 differ only in the entry number they pass and the slot they read.
			return DecodeUtf8(968, 26083, 0);
		}
		return text;
	}

	public static string GetString969()
	{
		string text = CachedStrings[969];
		if (text == null)
		{
			return DecodeUtf8(969, 26083, 0);
		}
		return text;
	}

	public static string GetString970()
	{
		string text = CachedStrings[970];
		if (text == null)
		{
			return DecodeUtf8(970, 26083, 0);
		}
		return text;
	}

	public static string GetString971()
	{
		// The highest slot read in this part. The cache check behaves as in every other accessor.
		string text = CachedStrings[971];
		if (text == null)
		{
			// Eighth zero-count entry at 26083, the same arguments as entries 964 to 970 apart
			// from the entry number.
			return DecodeUtf8(971, 26083, 0);
		}
		// As in every accessor, a non-null slot is returned unchanged.
		return text;
	}
}
