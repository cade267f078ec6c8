/*
 * Maps each index from 375 to 748 to a string: an accessor returns entry n of the shared
 * CachedStrings when that entry is non-null, and otherwise returns DecodeUtf8(n, start, length).
 * Every accessor passes its own number twice, once as the cache index and once as DecodeUtf8's
 * first argument, so the slot it reads and the index it hands on always agree. The start arguments
 * form one unbroken run from 10370 to 20769: each start equals the previous start plus the
 * previous length, so ranges neither overlap nor leave gaps. None of these 374 accessors writes to
 * CachedStrings, so whether a repeated call skips DecodeUtf8 depends on code outside these
 * methods. The accessors share no other state and need no particular call order among themselves.
 */
namespace App.Text
{
    internal partial class StringTable
    {
        /// <summary>
        /// First accessor of the run: index 375 in both places, start 10370, length 2. The next
        /// start, 10372, is exactly 10370 + 2, and that start-plus-length rule holds through
        /// GetString748.
        /// </summary>
        public static string GetString375()
        {
            // The ?? operator evaluates DecodeUtf8 only when CachedStrings[375] is null; any
            // non-null entry, even an empty one, is returned as is and its range is never read.
            return CachedStrings[375] ?? DecodeUtf8(375, 10370, 2);
        }

        public static string GetString376()
        {
            // Start 10372 is where GetString375's range of 2 ends; length 4 carries the run to
            // 10376.
            return CachedStrings[376] ?? DecodeUtf8(376, 10372, 4);
        }

        public static string GetString377()
        {
            return CachedStrings[377] ?? DecodeUtf8(377, 10376, 2);
        }

        public static string GetString378()
        {
            // Length 3 from 10378 ends at 10381, the start GetString379 uses.
            return CachedStrings[378] ?? DecodeUtf8(378, 10378, 3);
        }

        public static string GetString379()
        {
            return CachedStrings[379] ?? DecodeUtf8(379, 10381, 2);
        }

        public static string GetString380()
        {
            return CachedStrings[380] ?? DecodeUtf8(380, 10383, 2);
        }

        public static string GetString381()
        {
            // 10385 + 3 = 10388, so GetString382 begins immediately after this range.
            return CachedStrings[381] ?? DecodeUtf8(381, 10385, 3);
        }

        public static string GetString382()
        {
            // First long entry: 54 follows seven short ranges of 2 to 4, and 10388 + 54 = 10442 is
            // where GetString383 starts.
            return CachedStrings[382] ?? DecodeUtf8(382, 10388, 54);
        }

        public static string GetString383()
        {
            // 10442 + 80 = 10522, the start used by GetString384.
            return CachedStrings[383] ?? DecodeUtf8(383, 10442, 80);
        }

        public static string GetString384()
        {
            // 10522 + 32 = 10554; GetString385 picks up there with a length of 5.
            return CachedStrings[384] ?? DecodeUtf8(384, 10522, 32);
        }

        public static string GetString385()
        {
            return CachedStrings[385] ?? DecodeUtf8(385, 10554, 5);
        }

        public static string GetString386()
        {
            // 10559 + 8 = 10567, handed on to GetString387.
            return CachedStrings[386] ?? DecodeUtf8(386, 10559, 8);
        }

        public static string GetString387()
        {
            return CachedStrings[387] ?? DecodeUtf8(387, 10567, 4);
        }

        public static string GetString388()
        {
            // 10571 + 17 = 10588, which is GetString389's start.
            return CachedStrings[388] ?? DecodeUtf8(388, 10571, 17);
        }

        public static string GetString389()
        {
            // 10588 + 31 = 10619; the next two entries then take 6 each, reaching 10631.
            return CachedStrings[389] ?? DecodeUtf8(389, 10588, 31);
        }

        public static string GetString390()
        {
            return CachedStrings[390] ?? DecodeUtf8(390, 10619, 6);
        }

        public static string GetString391()
        {
            return CachedStrings[391] ?? DecodeUtf8(391, 10625, 6);
        }

        public static string GetString392()
        {
            return CachedStrings[392] ?? DecodeUtf8(392, 10631, 2);
        }

        public static string GetString393()
        {
            // 10633 + 24 = 10657, the start of GetString394.
            return CachedStrings[393] ?? DecodeUtf8(393, 10633, 24);
        }

        public static string GetString394()
        {
            // 10657 + 33 = 10690, where GetString395 begins.
            return CachedStrings[394] ?? DecodeUtf8(394, 10657, 33);
        }

        public static string GetString395()
        {
            return CachedStrings[395] ?? DecodeUtf8(395, 10690, 19);
        }

        public static string GetString396()
        {
            // 10709 + 38 = 10747; two ranges of 4 follow and bring the run to 10755.
            return CachedStrings[396] ?? DecodeUtf8(396, 10709, 38);
        }

        public static string GetString397()
        {
            return CachedStrings[397] ?? DecodeUtf8(397, 10747, 4);
        }

        public static string GetString398()
        {
            return CachedStrings[398] ?? DecodeUtf8(398, 10751, 4);
        }

        public static string GetString399()
        {
            // 10755 + 36 = 10791, start of GetString400.
            return CachedStrings[399] ?? DecodeUtf8(399, 10755, 36);
        }

        public static string GetString400()
        {
            // 10791 + 26 = 10817; GetString401 takes 3 from there.
            return CachedStrings[400] ?? DecodeUtf8(400, 10791, 26);
        }

        public static string GetString401()
        {
            return CachedStrings[401] ?? DecodeUtf8(401, 10817, 3);
        }

        public static string GetString402()
        {
            // Length 1, the smallest used anywhere in this run (also used by 534, 535, 590, 616,
            // 619 and 679); 10817 + 3 from GetString401 gives this start, and 10820 + 1 = 10821
            // gives the next.
            return CachedStrings[402] ?? DecodeUtf8(402, 10820, 1);
        }

        public static string GetString403()
        {
            return CachedStrings[403] ?? DecodeUtf8(403, 10821, 4);
        }

        public static string GetString404()
        {
            return CachedStrings[404] ?? DecodeUtf8(404, 10825, 4);
        }

        public static string GetString405()
        {
            // At 157 this is the widest range so far; 10829 + 157 = 10986 for GetString406.
            // Because the ranges abut, changing this length without moving every later start would
            // make neighbours overlap or leave a gap.
            return CachedStrings[405] ?? DecodeUtf8(405, 10829, 157);
        }

        public static string GetString406()
        {
            return CachedStrings[406] ?? DecodeUtf8(406, 10986, 5);
        }

        public static string GetString407()
        {
            // 10991 + 15 = 11006, GetString408's start.
            return CachedStrings[407] ?? DecodeUtf8(407, 10991, 15);
        }

        public static string GetString408()
        {
            return CachedStrings[408] ?? DecodeUtf8(408, 11006, 13);
        }

        public static string GetString409()
        {
            return CachedStrings[409] ?? DecodeUtf8(409, 11019, 12);
        }

        public static string GetString410()
        {
            return CachedStrings[410] ?? DecodeUtf8(410, 11031, 16);
        }

        public static string GetString411()
        {
            return CachedStrings[411] ?? DecodeUtf8(411, 11047, 17);
        }

        public static string GetString412()
        {
            // 11064 + 20 = 11084, where GetString413 begins.
            return CachedStrings[412] ?? DecodeUtf8(412, 11064, 20);
        }

        public static string GetString413()
        {
            return CachedStrings[413] ?? DecodeUtf8(413, 11084, 19);
        }

        public static string GetString414()
        {
            return CachedStrings[414] ?? DecodeUtf8(414, 11103, 18);
        }

        public static string GetString415()
        {
            return CachedStrings[415] ?? DecodeUtf8(415, 11121, 16);
        }

        public static string GetString416()
        {
            return CachedStrings[416] ?? DecodeUtf8(416, 11137, 20);
        }

        public static string GetString417()
        {
            // 11157 + 23 = 11180, passed on to GetString418.
            return CachedStrings[417] ?? DecodeUtf8(417, 11157, 23);
        }

        public static string GetString418()
        {
            return CachedStrings[418] ?? DecodeUtf8(418, 11180, 26);
        }

        public static string GetString419()
        {
            return CachedStrings[419] ?? DecodeUtf8(419, 11206, 31);
        }

        public static string GetString420()
        {
            return CachedStrings[420] ?? DecodeUtf8(420, 11237, 11);
        }

        public static string GetString421()
        {
            // 11248 + 78 = 11326, so GetString422 starts there.
            return CachedStrings[421] ?? DecodeUtf8(421, 11248, 78);
        }

        public static string GetString422()
        {
            return CachedStrings[422] ?? DecodeUtf8(422, 11326, 8);
        }

        public static string GetString423()
        {
            // 11334 + 62 = 11396, start of GetString424.
            return CachedStrings[423] ?? DecodeUtf8(423, 11334, 62);
        }

        public static string GetString424()
        {
            return CachedStrings[424] ?? DecodeUtf8(424, 11396, 6);
        }

        public static string GetString425()
        {
            // 11402 + 96 = 11498; GetString426 follows with 43.
            return CachedStrings[425] ?? DecodeUtf8(425, 11402, 96);
        }

        public static string GetString426()
        {
            return CachedStrings[426] ?? DecodeUtf8(426, 11498, 43);
        }

        public static string GetString427()
        {
            // 11541 + 52 = 11593, exactly where GetString428's wide range begins.
            return CachedStrings[427] ?? DecodeUtf8(427, 11541, 52);
        }

        public static string GetString428()
        {
            // 178 is a new widest range, overtaking GetString405's 157; 11593 + 178 = 11771.
            return CachedStrings[428] ?? DecodeUtf8(428, 11593, 178);
        }

        public static string GetString429()
        {
            // 11771 + 69 = 11840, start of GetString430.
            return CachedStrings[429] ?? DecodeUtf8(429, 11771, 69);
        }

        public static string GetString430()
        {
            return CachedStrings[430] ?? DecodeUtf8(430, 11840, 40);
        }

        public static string GetString431()
        {
            return CachedStrings[431] ?? DecodeUtf8(431, 11880, 5);
        }

        public static string GetString432()
        {
            return CachedStrings[432] ?? DecodeUtf8(432, 11885, 2);
        }

        public static string GetString433()
        {
            return CachedStrings[433] ?? DecodeUtf8(433, 11887, 3);
        }

        public static string GetString434()
        {
            return CachedStrings[434] ?? DecodeUtf8(434, 11890, 18);
        }

        public static string GetString435()
        {
            return CachedStrings[435] ?? DecodeUtf8(435, 11908, 9);
        }

        public static string GetString436()
        {
            return CachedStrings[436] ?? DecodeUtf8(436, 11917, 7);
        }

        public static string GetString437()
        {
            // First of three long ranges in a row: 11924 + 92 = 12016.
            return CachedStrings[437] ?? DecodeUtf8(437, 11924, 92);
        }

        public static string GetString438()
        {
            // 12016 + 117 = 12133, where GetString439 starts.
            return CachedStrings[438] ?? DecodeUtf8(438, 12016, 117);
        }

        public static string GetString439()
        {
            // 12133 + 109 = 12242; together the three long ranges span 92 + 117 + 109 = 318, from
            // 11924 to 12242.
            return CachedStrings[439] ?? DecodeUtf8(439, 12133, 109);
        }

        public static string GetString440()
        {
            return CachedStrings[440] ?? DecodeUtf8(440, 12242, 52);
        }

        public static string GetString441()
        {
            return CachedStrings[441] ?? DecodeUtf8(441, 12294, 9);
        }

        public static string GetString442()
        {
            return CachedStrings[442] ?? DecodeUtf8(442, 12303, 12);
        }

        public static string GetString443()
        {
            // 205 is another new widest range; 12315 + 205 = 12520, where GetString444 begins.
            return CachedStrings[443] ?? DecodeUtf8(443, 12315, 205);
        }

        public static string GetString444()
        {
            // First of three equal lengths of 12: starts 12520, 12532 and 12544 step by 12 and end
            // at 12556.
            return CachedStrings[444] ?? DecodeUtf8(444, 12520, 12);
        }

        public static string GetString445()
        {
            return CachedStrings[445] ?? DecodeUtf8(445, 12532, 12);
        }

        public static string GetString446()
        {
            return CachedStrings[446] ?? DecodeUtf8(446, 12544, 12);
        }

        public static string GetString447()
        {
            return CachedStrings[447] ?? DecodeUtf8(447, 12556, 3);
        }

        public static string GetString448()
        {
            // Another length of 12 after GetString447's 3: 12559 + 12 = 12571.
            return CachedStrings[448] ?? DecodeUtf8(448, 12559, 12);
        }

        public static string GetString449()
        {
            return CachedStrings[449] ?? DecodeUtf8(449, 12571, 21);
        }

        public static string GetString450()
        {
            return CachedStrings[450] ?? DecodeUtf8(450, 12592, 4);
        }

        public static string GetString451()
        {
            return CachedStrings[451] ?? DecodeUtf8(451, 12596, 24);
        }

        public static string GetString452()
        {
            // Two lengths of 30 in a row: 12620 + 30 = 12650 for GetString453, and 12650 + 30 =
            // 12680 after it.
            return CachedStrings[452] ?? DecodeUtf8(452, 12620, 30);
        }

        public static string GetString453()
        {
            return CachedStrings[453] ?? DecodeUtf8(453, 12650, 30);
        }

        public static string GetString454()
        {
            return CachedStrings[454] ?? DecodeUtf8(454, 12680, 18);
        }

        public static string GetString455()
        {
            return CachedStrings[455] ?? DecodeUtf8(455, 12698, 4);
        }

        public static string GetString456()
        {
            // 12702 + 27 = 12729, start of GetString457.
            return CachedStrings[456] ?? DecodeUtf8(456, 12702, 27);
        }

        public static string GetString457()
        {
            return CachedStrings[457] ?? DecodeUtf8(457, 12729, 3);
        }

        public static string GetString458()
        {
            return CachedStrings[458] ?? DecodeUtf8(458, 12732, 21);
        }

        public static string GetString459()
        {
            return CachedStrings[459] ?? DecodeUtf8(459, 12753, 9);
        }

        public static string GetString460()
        {
            return CachedStrings[460] ?? DecodeUtf8(460, 12762, 24);
        }

        public static string GetString461()
        {
            return CachedStrings[461] ?? DecodeUtf8(461, 12786, 30);
        }

        public static string GetString462()
        {
            // 12816 + 32 = 12848, where GetString463 begins.
            return CachedStrings[462] ?? DecodeUtf8(462, 12816, 32);
        }

        public static string GetString463()
        {
            return CachedStrings[463] ?? DecodeUtf8(463, 12848, 14);
        }

        public static string GetString464()
        {
            // 12862 + 37 = 12899, start of GetString465.
            return CachedStrings[464] ?? DecodeUtf8(464, 12862, 37);
        }

        public static string GetString465()
        {
            return CachedStrings[465] ?? DecodeUtf8(465, 12899, 25);
        }

        public static string GetString466()
        {
            return CachedStrings[466] ?? DecodeUtf8(466, 12924, 32);
        }

        public static string GetString467()
        {
            return CachedStrings[467] ?? DecodeUtf8(467, 12956, 10);
        }

        public static string GetString468()
        {
            // 12966 + 115 = 13081, the start GetString469 uses.
            return CachedStrings[468] ?? DecodeUtf8(468, 12966, 115);
        }

        public static string GetString469()
        {
            return CachedStrings[469] ?? DecodeUtf8(469, 13081, 35);
        }

        public static string GetString470()
        {
            // 13116 + 44 = 13160, handed to GetString471.
            return CachedStrings[470] ?? DecodeUtf8(470, 13116, 44);
        }

        public static string GetString471()
        {
            return CachedStrings[471] ?? DecodeUtf8(471, 13160, 5);
        }

        public static string GetString472()
        {
            return CachedStrings[472] ?? DecodeUtf8(472, 13165, 9);
        }

        public static string GetString473()
        {
            return CachedStrings[473] ?? DecodeUtf8(473, 13174, 17);
        }

        public static string GetString474()
        {
            return CachedStrings[474] ?? DecodeUtf8(474, 13191, 12);
        }

        public static string GetString475()
        {
            return CachedStrings[475] ?? DecodeUtf8(475, 13203, 30);
        }

        public static string GetString476()
        {
            // Opens four long ranges of 124, 127, 117 and 120; starts run 13233, 13357, 13484,
            // 13601, and the group ends at 13233 + 488 = 13721.
            return CachedStrings[476] ?? DecodeUtf8(476, 13233, 124);
        }

        public static string GetString477()
        {
            return CachedStrings[477] ?? DecodeUtf8(477, 13357, 127);
        }

        public static string GetString478()
        {
            return CachedStrings[478] ?? DecodeUtf8(478, 13484, 117);
        }

        public static string GetString479()
        {
            return CachedStrings[479] ?? DecodeUtf8(479, 13601, 120);
        }

        public static string GetString480()
        {
            return CachedStrings[480] ?? DecodeUtf8(480, 13721, 12);
        }

        public static string GetString481()
        {
            return CachedStrings[481] ?? DecodeUtf8(481, 13733, 27);
        }

        public static string GetString482()
        {
            return CachedStrings[482] ?? DecodeUtf8(482, 13760, 21);
        }

        public static string GetString483()
        {
            // Three lengths of 12 again: 13781, 13793 and 13805, ending at 13817.
            return CachedStrings[483] ?? DecodeUtf8(483, 13781, 12);
        }

        public static string GetString484()
        {
            return CachedStrings[484] ?? DecodeUtf8(484, 13793, 12);
        }

        public static string GetString485()
        {
            return CachedStrings[485] ?? DecodeUtf8(485, 13805, 12);
        }

        public static string GetString486()
        {
            return CachedStrings[486] ?? DecodeUtf8(486, 13817, 15);
        }

        public static string GetString487()
        {
            // 13832 + 7 = 13839; two more ranges of 12 follow to 13863.
            return CachedStrings[487] ?? DecodeUtf8(487, 13832, 7);
        }

        public static string GetString488()
        {
            return CachedStrings[488] ?? DecodeUtf8(488, 13839, 12);
        }

        public static string GetString489()
        {
            return CachedStrings[489] ?? DecodeUtf8(489, 13851, 12);
        }

        public static string GetString490()
        {
            return CachedStrings[490] ?? DecodeUtf8(490, 13863, 3);
        }

        public static string GetString491()
        {
            return CachedStrings[491] ?? DecodeUtf8(491, 13866, 15);
        }

        public static string GetString492()
        {
            // 13881 + 2 = 13883, start of GetString493.
            return CachedStrings[492] ?? DecodeUtf8(492, 13881, 2);
        }

        public static string GetString493()
        {
            return CachedStrings[493] ?? DecodeUtf8(493, 13883, 5);
        }

        public static string GetString494()
        {
            return CachedStrings[494] ?? DecodeUtf8(494, 13888, 15);
        }

        public static string GetString495()
        {
            return CachedStrings[495] ?? DecodeUtf8(495, 13903, 8);
        }

        public static string GetString496()
        {
            return CachedStrings[496] ?? DecodeUtf8(496, 13911, 12);
        }

        public static string GetString497()
        {
            // Three lengths of 15 in a row: 13923, 13938 and 13953, reaching 13968.
            return CachedStrings[497] ?? DecodeUtf8(497, 13923, 15);
        }

        public static string GetString498()
        {
            return CachedStrings[498] ?? DecodeUtf8(498, 13938, 15);
        }

        public static string GetString499()
        {
            return CachedStrings[499] ?? DecodeUtf8(499, 13953, 15);
        }

        public static string GetString500()
        {
            // Start 13968 means entries 375 to 499 together cover 13968 − 10370 = 3598 units.
            return CachedStrings[500] ?? DecodeUtf8(500, 13968, 22);
        }

        public static string GetString501()
        {
            return CachedStrings[501] ?? DecodeUtf8(501, 13990, 21);
        }

        public static string GetString502()
        {
            // 14011 + 25 = 14036, where GetString503 starts.
            return CachedStrings[502] ?? DecodeUtf8(502, 14011, 25);
        }

        public static string GetString503()
        {
            return CachedStrings[503] ?? DecodeUtf8(503, 14036, 18);
        }

        public static string GetString504()
        {
            // Two lengths of 4: 14054 and 14058, so GetString506 starts at 14062.
            return CachedStrings[504] ?? DecodeUtf8(504, 14054, 4);
        }

        public static string GetString505()
        {
            return CachedStrings[505] ?? DecodeUtf8(505, 14058, 4);
        }

        public static string GetString506()
        {
            // 14062 + 29 = 14091, start of GetString507.
            return CachedStrings[506] ?? DecodeUtf8(506, 14062, 29);
        }

        public static string GetString507()
        {
            // This entry and GetString508 both take 11: 14091 to 14102 to 14113.
            return CachedStrings[507] ?? DecodeUtf8(507, 14091, 11);
        }

        public static string GetString508()
        {
            return CachedStrings[508] ?? DecodeUtf8(508, 14102, 11);
        }

        public static string GetString509()
        {
            return CachedStrings[509] ?? DecodeUtf8(509, 14113, 22);
        }

        public static string GetString510()
        {
            return CachedStrings[510] ?? DecodeUtf8(510, 14135, 3);
        }

        public static string GetString511()
        {
            return CachedStrings[511] ?? DecodeUtf8(511, 14138, 9);
        }

        public static string GetString512()
        {
            // Lengths of 24 here and in GetString513: 14147 + 24 = 14171, then 14195.
            return CachedStrings[512] ?? DecodeUtf8(512, 14147, 24);
        }

        public static string GetString513()
        {
            return CachedStrings[513] ?? DecodeUtf8(513, 14171, 24);
        }

        public static string GetString514()
        {
            return CachedStrings[514] ?? DecodeUtf8(514, 14195, 12);
        }

        public static string GetString515()
        {
            return CachedStrings[515] ?? DecodeUtf8(515, 14207, 15);
        }

        public static string GetString516()
        {
            return CachedStrings[516] ?? DecodeUtf8(516, 14222, 4);
        }

        public static string GetString517()
        {
            return CachedStrings[517] ?? DecodeUtf8(517, 14226, 9);
        }

        public static string GetString518()
        {
            // 14235 + 14 = 14249, start of GetString519.
            return CachedStrings[518] ?? DecodeUtf8(518, 14235, 14);
        }

        public static string GetString519()
        {
            return CachedStrings[519] ?? DecodeUtf8(519, 14249, 11);
        }

        public static string GetString520()
        {
            return CachedStrings[520] ?? DecodeUtf8(520, 14260, 13);
        }

        public static string GetString521()
        {
            return CachedStrings[521] ?? DecodeUtf8(521, 14273, 7);
        }

        public static string GetString522()
        {
            return CachedStrings[522] ?? DecodeUtf8(522, 14280, 14);
        }

        public static string GetString523()
        {
            return CachedStrings[523] ?? DecodeUtf8(523, 14294, 11);
        }

        public static string GetString524()
        {
            return CachedStrings[524] ?? DecodeUtf8(524, 14305, 11);
        }

        public static string GetString525()
        {
            // Same length, 54, as GetString382; 14316 + 54 = 14370.
            return CachedStrings[525] ?? DecodeUtf8(525, 14316, 54);
        }

        public static string GetString526()
        {
            // 14370 + 37 = 14407, where GetString527 begins.
            return CachedStrings[526] ?? DecodeUtf8(526, 14370, 37);
        }

        public static string GetString527()
        {
            return CachedStrings[527] ?? DecodeUtf8(527, 14407, 9);
        }

        public static string GetString528()
        {
            return CachedStrings[528] ?? DecodeUtf8(528, 14416, 10);
        }

        public static string GetString529()
        {
            // 14426 + 90 = 14516, start of GetString530.
            return CachedStrings[529] ?? DecodeUtf8(529, 14426, 90);
        }

        public static string GetString530()
        {
            return CachedStrings[530] ?? DecodeUtf8(530, 14516, 4);
        }

        public static string GetString531()
        {
            return CachedStrings[531] ?? DecodeUtf8(531, 14520, 6);
        }

        public static string GetString532()
        {
            return CachedStrings[532] ?? DecodeUtf8(532, 14526, 3);
        }

        public static string GetString533()
        {
            // 14529 + 13 = 14542, which is where the two single-unit ranges begin.
            return CachedStrings[533] ?? DecodeUtf8(533, 14529, 13);
        }

        public static string GetString534()
        {
            // This and GetString535 each take 1: 14542 to 14543 to 14544.
            return CachedStrings[534] ?? DecodeUtf8(534, 14542, 1);
        }

        public static string GetString535()
        {
            return CachedStrings[535] ?? DecodeUtf8(535, 14543, 1);
        }

        public static string GetString536()
        {
            return CachedStrings[536] ?? DecodeUtf8(536, 14544, 6);
        }

        public static string GetString537()
        {
            return CachedStrings[537] ?? DecodeUtf8(537, 14550, 10);
        }

        public static string GetString538()
        {
            return CachedStrings[538] ?? DecodeUtf8(538, 14560, 4);
        }

        public static string GetString539()
        {
            return CachedStrings[539] ?? DecodeUtf8(539, 14564, 21);
        }

        public static string GetString540()
        {
            // 14585 + 46 = 14631, start of GetString541.
            return CachedStrings[540] ?? DecodeUtf8(540, 14585, 46);
        }

        public static string GetString541()
        {
            return CachedStrings[541] ?? DecodeUtf8(541, 14631, 9);
        }

        public static string GetString542()
        {
            // 14640 + 50 = 14690, where GetString543 starts.
            return CachedStrings[542] ?? DecodeUtf8(542, 14640, 50);
        }

        public static string GetString543()
        {
            // 14690 + 72 = 14762; GetString578 later uses the same length.
            return CachedStrings[543] ?? DecodeUtf8(543, 14690, 72);
        }

        public static string GetString544()
        {
            return CachedStrings[544] ?? DecodeUtf8(544, 14762, 31);
        }

        public static string GetString545()
        {
            return CachedStrings[545] ?? DecodeUtf8(545, 14793, 4);
        }

        public static string GetString546()
        {
            // First of three rising lengths, 43, 49 and 55: starts 14797, 14840, 14889, ending at
            // 14944.
            return CachedStrings[546] ?? DecodeUtf8(546, 14797, 43);
        }

        public static string GetString547()
        {
            return CachedStrings[547] ?? DecodeUtf8(547, 14840, 49);
        }

        public static string GetString548()
        {
            return CachedStrings[548] ?? DecodeUtf8(548, 14889, 55);
        }

        public static string GetString549()
        {
            return CachedStrings[549] ?? DecodeUtf8(549, 14944, 13);
        }

        public static string GetString550()
        {
            // 14957 + 28 = 14985, start of GetString551.
            return CachedStrings[550] ?? DecodeUtf8(550, 14957, 28);
        }

        public static string GetString551()
        {
            return CachedStrings[551] ?? DecodeUtf8(551, 14985, 4);
        }

        public static string GetString552()
        {
            return CachedStrings[552] ?? DecodeUtf8(552, 14989, 4);
        }

        public static string GetString553()
        {
            return CachedStrings[553] ?? DecodeUtf8(553, 14993, 6);
        }

        public static string GetString554()
        {
            return CachedStrings[554] ?? DecodeUtf8(554, 14999, 7);
        }

        public static string GetString555()
        {
            return CachedStrings[555] ?? DecodeUtf8(555, 15006, 7);
        }

        public static string GetString556()
        {
            return CachedStrings[556] ?? DecodeUtf8(556, 15013, 4);
        }

        public static string GetString557()
        {
            return CachedStrings[557] ?? DecodeUtf8(557, 15017, 11);
        }

        public static string GetString558()
        {
            // 15028 + 11 = 15039, passed on to GetString559.
            return CachedStrings[558] ?? DecodeUtf8(558, 15028, 11);
        }

        public static string GetString559()
        {
            return CachedStrings[559] ?? DecodeUtf8(559, 15039, 5);
        }

        public static string GetString560()
        {
            return CachedStrings[560] ?? DecodeUtf8(560, 15044, 11);
        }

        public static string GetString561()
        {
            return CachedStrings[561] ?? DecodeUtf8(561, 15055, 10);
        }

        public static string GetString562()
        {
            // Two lengths of 11: 15065 and 15076, so GetString564 starts at 15087.
            return CachedStrings[562] ?? DecodeUtf8(562, 15065, 11);
        }

        public static string GetString563()
        {
            return CachedStrings[563] ?? DecodeUtf8(563, 15076, 11);
        }

        public static string GetString564()
        {
            return CachedStrings[564] ?? DecodeUtf8(564, 15087, 9);
        }

        public static string GetString565()
        {
            return CachedStrings[565] ?? DecodeUtf8(565, 15096, 10);
        }

        public static string GetString566()
        {
            return CachedStrings[566] ?? DecodeUtf8(566, 15106, 11);
        }

        public static string GetString567()
        {
            return CachedStrings[567] ?? DecodeUtf8(567, 15117, 14);
        }

        public static string GetString568()
        {
            return CachedStrings[568] ?? DecodeUtf8(568, 15131, 13);
        }

        public static string GetString569()
        {
            return CachedStrings[569] ?? DecodeUtf8(569, 15144, 12);
        }

        public static string GetString570()
        {
            return CachedStrings[570] ?? DecodeUtf8(570, 15156, 10);
        }

        public static string GetString571()
        {
            return CachedStrings[571] ?? DecodeUtf8(571, 15166, 12);
        }

        public static string GetString572()
        {
            // 15178 + 21 = 15199, exactly the start of GetString573.
            return CachedStrings[572] ?? DecodeUtf8(572, 15178, 21);
        }

        public static string GetString573()
        {
            // 15199 + 94 = 15293, where the widest range begins.
            return CachedStrings[573] ?? DecodeUtf8(573, 15199, 94);
        }

        public static string GetString574()
        {
            // At 272 this is the widest range in the whole run; 15293 + 272 = 15565 for
            // GetString575.
            return CachedStrings[574] ?? DecodeUtf8(574, 15293, 272);
        }

        public static string GetString575()
        {
            return CachedStrings[575] ?? DecodeUtf8(575, 15565, 29);
        }

        public static string GetString576()
        {
            return CachedStrings[576] ?? DecodeUtf8(576, 15594, 8);
        }

        public static string GetString577()
        {
            // 15602 + 47 = 15649, start of GetString578.
            return CachedStrings[577] ?? DecodeUtf8(577, 15602, 47);
        }

        public static string GetString578()
        {
            // Reuses GetString543's length of 72: 15649 + 72 = 15721.
            return CachedStrings[578] ?? DecodeUtf8(578, 15649, 72);
        }

        public static string GetString579()
        {
            return CachedStrings[579] ?? DecodeUtf8(579, 15721, 5);
        }

        public static string GetString580()
        {
            return CachedStrings[580] ?? DecodeUtf8(580, 15726, 4);
        }

        public static string GetString581()
        {
            return CachedStrings[581] ?? DecodeUtf8(581, 15730, 17);
        }

        public static string GetString582()
        {
            // 15747 + 42 = 15789, start of GetString583.
            return CachedStrings[582] ?? DecodeUtf8(582, 15747, 42);
        }

        public static string GetString583()
        {
            // 15789 + 95 = 15884, where GetString584 begins.
            return CachedStrings[583] ?? DecodeUtf8(583, 15789, 95);
        }

        public static string GetString584()
        {
            // 15884 + 73 = 15957, start of GetString585.
            return CachedStrings[584] ?? DecodeUtf8(584, 15884, 73);
        }

        public static string GetString585()
        {
            // 15957 + 64 = 16021, handed to GetString586.
            return CachedStrings[585] ?? DecodeUtf8(585, 15957, 64);
        }

        public static string GetString586()
        {
            return CachedStrings[586] ?? DecodeUtf8(586, 16021, 8);
        }

        public static string GetString587()
        {
            return CachedStrings[587] ?? DecodeUtf8(587, 16029, 50);
        }

        public static string GetString588()
        {
            // 16079 + 68 = 16147, start of GetString589.
            return CachedStrings[588] ?? DecodeUtf8(588, 16079, 68);
        }

        public static string GetString589()
        {
            return CachedStrings[589] ?? DecodeUtf8(589, 16147, 10);
        }

        public static string GetString590()
        {
            // Single-unit range: 16157 + 1 = 16158.
            return CachedStrings[590] ?? DecodeUtf8(590, 16157, 1);
        }

        public static string GetString591()
        {
            return CachedStrings[591] ?? DecodeUtf8(591, 16158, 19);
        }

        public static string GetString592()
        {
            return CachedStrings[592] ?? DecodeUtf8(592, 16177, 7);
        }

        public static string GetString593()
        {
            return CachedStrings[593] ?? DecodeUtf8(593, 16184, 11);
        }

        public static string GetString594()
        {
            return CachedStrings[594] ?? DecodeUtf8(594, 16195, 21);
        }

        public static string GetString595()
        {
            return CachedStrings[595] ?? DecodeUtf8(595, 16216, 7);
        }

        public static string GetString596()
        {
            return CachedStrings[596] ?? DecodeUtf8(596, 16223, 23);
        }

        public static string GetString597()
        {
            return CachedStrings[597] ?? DecodeUtf8(597, 16246, 8);
        }

        public static string GetString598()
        {
            return CachedStrings[598] ?? DecodeUtf8(598, 16254, 27);
        }

        public static string GetString599()
        {
            return CachedStrings[599] ?? DecodeUtf8(599, 16281, 16);
        }

        public static string GetString600()
        {
            // Start 16297 means entries 375 to 599 cover 16297 − 10370 = 5927 units.
            return CachedStrings[600] ?? DecodeUtf8(600, 16297, 9);
        }

        public static string GetString601()
        {
            return CachedStrings[601] ?? DecodeUtf8(601, 16306, 16);
        }

        public static string GetString602()
        {
            return CachedStrings[602] ?? DecodeUtf8(602, 16322, 7);
        }

        public static string GetString603()
        {
            // 16329 + 31 = 16360, start of GetString604.
            return CachedStrings[603] ?? DecodeUtf8(603, 16329, 31);
        }

        public static string GetString604()
        {
            return CachedStrings[604] ?? DecodeUtf8(604, 16360, 10);
        }

        public static string GetString605()
        {
            return CachedStrings[605] ?? DecodeUtf8(605, 16370, 15);
        }

        public static string GetString606()
        {
            return CachedStrings[606] ?? DecodeUtf8(606, 16385, 7);
        }

        public static string GetString607()
        {
            return CachedStrings[607] ?? DecodeUtf8(607, 16392, 26);
        }

        public static string GetString608()
        {
            return CachedStrings[608] ?? DecodeUtf8(608, 16418, 8);
        }

        public static string GetString609()
        {
            return CachedStrings[609] ?? DecodeUtf8(609, 16426, 3);
        }

        public static string GetString610()
        {
            return CachedStrings[610] ?? DecodeUtf8(610, 16429, 11);
        }

        public static string GetString611()
        {
            return CachedStrings[611] ?? DecodeUtf8(611, 16440, 20);
        }

        public static string GetString612()
        {
            // 16460 + 35 = 16495, where GetString613 begins.
            return CachedStrings[612] ?? DecodeUtf8(612, 16460, 35);
        }

        public static string GetString613()
        {
            return CachedStrings[613] ?? DecodeUtf8(613, 16495, 8);
        }

        public static string GetString614()
        {
            return CachedStrings[614] ?? DecodeUtf8(614, 16503, 12);
        }

        public static string GetString615()
        {
            return CachedStrings[615] ?? DecodeUtf8(615, 16515, 8);
        }

        public static string GetString616()
        {
            // Single-unit range from 16523 to 16524.
            return CachedStrings[616] ?? DecodeUtf8(616, 16523, 1);
        }

        public static string GetString617()
        {
            return CachedStrings[617] ?? DecodeUtf8(617, 16524, 12);
        }

        public static string GetString618()
        {
            return CachedStrings[618] ?? DecodeUtf8(618, 16536, 12);
        }

        public static string GetString619()
        {
            // Single-unit range from 16548 to 16549.
            return CachedStrings[619] ?? DecodeUtf8(619, 16548, 1);
        }

        public static string GetString620()
        {
            return CachedStrings[620] ?? DecodeUtf8(620, 16549, 9);
        }

        public static string GetString621()
        {
            return CachedStrings[621] ?? DecodeUtf8(621, 16558, 15);
        }

        public static string GetString622()
        {
            return CachedStrings[622] ?? DecodeUtf8(622, 16573, 26);
        }

        public static string GetString623()
        {
            // 16599 + 61 = 16660, start of GetString624.
            return CachedStrings[623] ?? DecodeUtf8(623, 16599, 61);
        }

        public static string GetString624()
        {
            return CachedStrings[624] ?? DecodeUtf8(624, 16660, 49);
        }

        public static string GetString625()
        {
            // 16709 + 50 = 16759, where GetString626 starts.
            return CachedStrings[625] ?? DecodeUtf8(625, 16709, 50);
        }

        public static string GetString626()
        {
            return CachedStrings[626] ?? DecodeUtf8(626, 16759, 10);
        }

        public static string GetString627()
        {
            return CachedStrings[627] ?? DecodeUtf8(627, 16769, 14);
        }

        public static string GetString628()
        {
            return CachedStrings[628] ?? DecodeUtf8(628, 16783, 4);
        }

        public static string GetString629()
        {
            return CachedStrings[629] ?? DecodeUtf8(629, 16787, 14);
        }

        public static string GetString630()
        {
            return CachedStrings[630] ?? DecodeUtf8(630, 16801, 13);
        }

        public static string GetString631()
        {
            return CachedStrings[631] ?? DecodeUtf8(631, 16814, 5);
        }

        public static string GetString632()
        {
            // This and GetString633 both take 31: 16819 to 16850 to 16881.
            return CachedStrings[632] ?? DecodeUtf8(632, 16819, 31);
        }

        public static string GetString633()
        {
            return CachedStrings[633] ?? DecodeUtf8(633, 16850, 31);
        }

        public static string GetString634()
        {
            return CachedStrings[634] ?? DecodeUtf8(634, 16881, 14);
        }

        public static string GetString635()
        {
            // 16895 + 35 = 16930, start of GetString636.
            return CachedStrings[635] ?? DecodeUtf8(635, 16895, 35);
        }

        public static string GetString636()
        {
            return CachedStrings[636] ?? DecodeUtf8(636, 16930, 16);
        }

        public static string GetString637()
        {
            return CachedStrings[637] ?? DecodeUtf8(637, 16946, 6);
        }

        public static string GetString638()
        {
            return CachedStrings[638] ?? DecodeUtf8(638, 16952, 2);
        }

        public static string GetString639()
        {
            // 16954 + 47 = 17001, where GetString640 starts.
            return CachedStrings[639] ?? DecodeUtf8(639, 16954, 47);
        }

        public static string GetString640()
        {
            return CachedStrings[640] ?? DecodeUtf8(640, 17001, 4);
        }

        public static string GetString641()
        {
            return CachedStrings[641] ?? DecodeUtf8(641, 17005, 13);
        }

        public static string GetString642()
        {
            return CachedStrings[642] ?? DecodeUtf8(642, 17018, 2);
        }

        public static string GetString643()
        {
            return CachedStrings[643] ?? DecodeUtf8(643, 17020, 6);
        }

        public static string GetString644()
        {
            return CachedStrings[644] ?? DecodeUtf8(644, 17026, 9);
        }

        public static string GetString645()
        {
            // 17035 + 65 = 17100, start of GetString646.
            return CachedStrings[645] ?? DecodeUtf8(645, 17035, 65);
        }

        public static string GetString646()
        {
            return CachedStrings[646] ?? DecodeUtf8(646, 17100, 21);
        }

        public static string GetString647()
        {
            return CachedStrings[647] ?? DecodeUtf8(647, 17121, 13);
        }

        public static string GetString648()
        {
            return CachedStrings[648] ?? DecodeUtf8(648, 17134, 14);
        }

        public static string GetString649()
        {
            return CachedStrings[649] ?? DecodeUtf8(649, 17148, 17);
        }

        public static string GetString650()
        {
            return CachedStrings[650] ?? DecodeUtf8(650, 17165, 10);
        }

        public static string GetString651()
        {
            return CachedStrings[651] ?? DecodeUtf8(651, 17175, 13);
        }

        public static string GetString652()
        {
            return CachedStrings[652] ?? DecodeUtf8(652, 17188, 14);
        }

        public static string GetString653()
        {
            // Same length, 90, as GetString529; 17202 + 90 = 17292.
            return CachedStrings[653] ?? DecodeUtf8(653, 17202, 90);
        }

        public static string GetString654()
        {
            return CachedStrings[654] ?? DecodeUtf8(654, 17292, 11);
        }

        public static string GetString655()
        {
            return CachedStrings[655] ?? DecodeUtf8(655, 17303, 23);
        }

        public static string GetString656()
        {
            return CachedStrings[656] ?? DecodeUtf8(656, 17326, 13);
        }

        public static string GetString657()
        {
            return CachedStrings[657] ?? DecodeUtf8(657, 17339, 10);
        }

        public static string GetString658()
        {
            // 17349 + 93 = 17442, exactly GetString659's start.
            return CachedStrings[658] ?? DecodeUtf8(658, 17349, 93);
        }

        public static string GetString659()
        {
            // 17442 + 60 = 17502, where GetString660 begins.
            return CachedStrings[659] ?? DecodeUtf8(659, 17442, 60);
        }

        public static string GetString660()
        {
            return CachedStrings[660] ?? DecodeUtf8(660, 17502, 20);
        }

        public static string GetString661()
        {
            return CachedStrings[661] ?? DecodeUtf8(661, 17522, 19);
        }

        public static string GetString662()
        {
            return CachedStrings[662] ?? DecodeUtf8(662, 17541, 16);
        }

        public static string GetString663()
        {
            // 17557 + 51 = 17608, start of GetString664.
            return CachedStrings[663] ?? DecodeUtf8(663, 17557, 51);
        }

        public static string GetString664()
        {
            return CachedStrings[664] ?? DecodeUtf8(664, 17608, 4);
        }

        public static string GetString665()
        {
            return CachedStrings[665] ?? DecodeUtf8(665, 17612, 12);
        }

        public static string GetString666()
        {
            return CachedStrings[666] ?? DecodeUtf8(666, 17624, 50);
        }

        public static string GetString667()
        {
            // 17674 + 91 = 17765, where GetString668 starts.
            return CachedStrings[667] ?? DecodeUtf8(667, 17674, 91);
        }

        public static string GetString668()
        {
            return CachedStrings[668] ?? DecodeUtf8(668, 17765, 11);
        }

        public static string GetString669()
        {
            // 17776 + 99 = 17875, start of GetString670.
            return CachedStrings[669] ?? DecodeUtf8(669, 17776, 99);
        }

        public static string GetString670()
        {
            return CachedStrings[670] ?? DecodeUtf8(670, 17875, 26);
        }

        public static string GetString671()
        {
            // Second widest range in the run, after GetString574's 272: 17901 + 210 = 18111.
            return CachedStrings[671] ?? DecodeUtf8(671, 17901, 210);
        }

        public static string GetString672()
        {
            return CachedStrings[672] ?? DecodeUtf8(672, 18111, 16);
        }

        public static string GetString673()
        {
            // 18127 + 192 = 18319, start of GetString674.
            return CachedStrings[673] ?? DecodeUtf8(673, 18127, 192);
        }

        public static string GetString674()
        {
            return CachedStrings[674] ?? DecodeUtf8(674, 18319, 23);
        }

        public static string GetString675()
        {
            return CachedStrings[675] ?? DecodeUtf8(675, 18342, 34);
        }

        public static string GetString676()
        {
            return CachedStrings[676] ?? DecodeUtf8(676, 18376, 41);
        }

        public static string GetString677()
        {
            // 18417 + 116 = 18533, where GetString678 begins.
            return CachedStrings[677] ?? DecodeUtf8(677, 18417, 116);
        }

        public static string GetString678()
        {
            return CachedStrings[678] ?? DecodeUtf8(678, 18533, 57);
        }

        public static string GetString679()
        {
            // Length 1 from 18590, then GetString680 takes 2 from 18591, ending at 18593.
            return CachedStrings[679] ?? DecodeUtf8(679, 18590, 1);
        }

        public static string GetString680()
        {
            return CachedStrings[680] ?? DecodeUtf8(680, 18591, 2);
        }

        public static string GetString681()
        {
            // 18593 + 110 = 18703, start of GetString682.
            return CachedStrings[681] ?? DecodeUtf8(681, 18593, 110);
        }

        public static string GetString682()
        {
            return CachedStrings[682] ?? DecodeUtf8(682, 18703, 13);
        }

        public static string GetString683()
        {
            return CachedStrings[683] ?? DecodeUtf8(683, 18716, 45);
        }

        public static string GetString684()
        {
            // 18761 + 156 = 18917, where GetString685 begins.
            return CachedStrings[684] ?? DecodeUtf8(684, 18761, 156);
        }

        public static string GetString685()
        {
            return CachedStrings[685] ?? DecodeUtf8(685, 18917, 10);
        }

        public static string GetString686()
        {
            return CachedStrings[686] ?? DecodeUtf8(686, 18927, 40);
        }

        public static string GetString687()
        {
            return CachedStrings[687] ?? DecodeUtf8(687, 18967, 5);
        }

        public static string GetString688()
        {
            return CachedStrings[688] ?? DecodeUtf8(688, 18972, 15);
        }

        public static string GetString689()
        {
            // 18987 + 54 = 19041, start of GetString690.
            return CachedStrings[689] ?? DecodeUtf8(689, 18987, 54);
        }

        public static string GetString690()
        {
            return CachedStrings[690] ?? DecodeUtf8(690, 19041, 11);
        }

        public static string GetString691()
        {
            // 19052 + 57 = 19109, where GetString692 starts.
            return CachedStrings[691] ?? DecodeUtf8(691, 19052, 57);
        }

        public static string GetString692()
        {
            return CachedStrings[692] ?? DecodeUtf8(692, 19109, 10);
        }

        public static string GetString693()
        {
            return CachedStrings[693] ?? DecodeUtf8(693, 19119, 30);
        }

        public static string GetString694()
        {
            return CachedStrings[694] ?? DecodeUtf8(694, 19149, 19);
        }

        public static string GetString695()
        {
            // 19168 + 48 = 19216, start of GetString696.
            return CachedStrings[695] ?? DecodeUtf8(695, 19168, 48);
        }

        public static string GetString696()
        {
            return CachedStrings[696] ?? DecodeUtf8(696, 19216, 11);
        }

        public static string GetString697()
        {
            return CachedStrings[697] ?? DecodeUtf8(697, 19227, 51);
        }

        public static string GetString698()
        {
            return CachedStrings[698] ?? DecodeUtf8(698, 19278, 14);
        }

        public static string GetString699()
        {
            return CachedStrings[699] ?? DecodeUtf8(699, 19292, 37);
        }

        public static string GetString700()
        {
            // Start 19329 means entries 375 to 699 cover 19329 − 10370 = 8959 units.
            return CachedStrings[700] ?? DecodeUtf8(700, 19329, 12);
        }

        public static string GetString701()
        {
            // 19341 + 114 = 19455, start of GetString702.
            return CachedStrings[701] ?? DecodeUtf8(701, 19341, 114);
        }

        public static string GetString702()
        {
            return CachedStrings[702] ?? DecodeUtf8(702, 19455, 9);
        }

        public static string GetString703()
        {
            return CachedStrings[703] ?? DecodeUtf8(703, 19464, 12);
        }

        public static string GetString704()
        {
            return CachedStrings[704] ?? DecodeUtf8(704, 19476, 9);
        }

        public static string GetString705()
        {
            return CachedStrings[705] ?? DecodeUtf8(705, 19485, 26);
        }

        public static string GetString706()
        {
            return CachedStrings[706] ?? DecodeUtf8(706, 19511, 28);
        }

        public static string GetString707()
        {
            return CachedStrings[707] ?? DecodeUtf8(707, 19539, 31);
        }

        public static string GetString708()
        {
            return CachedStrings[708] ?? DecodeUtf8(708, 19570, 21);
        }

        public static string GetString709()
        {
            return CachedStrings[709] ?? DecodeUtf8(709, 19591, 10);
        }

        public static string GetString710()
        {
            // 19601 + 58 = 19659, where GetString711 begins.
            return CachedStrings[710] ?? DecodeUtf8(710, 19601, 58);
        }

        public static string GetString711()
        {
            return CachedStrings[711] ?? DecodeUtf8(711, 19659, 6);
        }

        public static string GetString712()
        {
            return CachedStrings[712] ?? DecodeUtf8(712, 19665, 23);
        }

        public static string GetString713()
        {
            // 19688 + 88 = 19776, start of GetString714.
            return CachedStrings[713] ?? DecodeUtf8(713, 19688, 88);
        }

        public static string GetString714()
        {
            return CachedStrings[714] ?? DecodeUtf8(714, 19776, 6);
        }

        public static string GetString715()
        {
            return CachedStrings[715] ?? DecodeUtf8(715, 19782, 16);
        }

        public static string GetString716()
        {
            return CachedStrings[716] ?? DecodeUtf8(716, 19798, 36);
        }

        public static string GetString717()
        {
            return CachedStrings[717] ?? DecodeUtf8(717, 19834, 22);
        }

        public static string GetString718()
        {
            return CachedStrings[718] ?? DecodeUtf8(718, 19856, 45);
        }

        public static string GetString719()
        {
            return CachedStrings[719] ?? DecodeUtf8(719, 19901, 30);
        }

        public static string GetString720()
        {
            // 19931 + 50 = 19981, exactly GetString721's start.
            return CachedStrings[720] ?? DecodeUtf8(720, 19931, 50);
        }

        public static string GetString721()
        {
            // 19981 + 59 = 20040, where GetString722 starts.
            return CachedStrings[721] ?? DecodeUtf8(721, 19981, 59);
        }

        public static string GetString722()
        {
            // This and GetString723 both take 8: 20040 to 20048 to 20056.
            return CachedStrings[722] ?? DecodeUtf8(722, 20040, 8);
        }

        public static string GetString723()
        {
            return CachedStrings[723] ?? DecodeUtf8(723, 20048, 8);
        }

        public static string GetString724()
        {
            return CachedStrings[724] ?? DecodeUtf8(724, 20056, 9);
        }

        public static string GetString725()
        {
            return CachedStrings[725] ?? DecodeUtf8(725, 20065, 12);
        }

        public static string GetString726()
        {
            return CachedStrings[726] ?? DecodeUtf8(726, 20077, 6);
        }

        public static string GetString727()
        {
            // First of three lengths rising by 3 each, 53, 56 and 59: starts 20083, 20136, 20192,
            // ending at 20251.
            return CachedStrings[727] ?? DecodeUtf8(727, 20083, 53);
        }

        public static string GetString728()
        {
            return CachedStrings[728] ?? DecodeUtf8(728, 20136, 56);
        }

        public static string GetString729()
        {
            return CachedStrings[729] ?? DecodeUtf8(729, 20192, 59);
        }

        public static string GetString730()
        {
            return CachedStrings[730] ?? DecodeUtf8(730, 20251, 4);
        }

        public static string GetString731()
        {
            return CachedStrings[731] ?? DecodeUtf8(731, 20255, 19);
        }

        public static string GetString732()
        {
            return CachedStrings[732] ?? DecodeUtf8(732, 20274, 28);
        }

        public static string GetString733()
        {
            // 20302 + 39 = 20341, start of GetString734.
            return CachedStrings[733] ?? DecodeUtf8(733, 20302, 39);
        }

        public static string GetString734()
        {
            return CachedStrings[734] ?? DecodeUtf8(734, 20341, 11);
        }

        public static string GetString735()
        {
            return CachedStrings[735] ?? DecodeUtf8(735, 20352, 13);
        }

        public static string GetString736()
        {
            return CachedStrings[736] ?? DecodeUtf8(736, 20365, 22);
        }

        public static string GetString737()
        {
            // 20387 + 73 = 20460, where GetString738 begins.
            return CachedStrings[737] ?? DecodeUtf8(737, 20387, 73);
        }

        public static string GetString738()
        {
            return CachedStrings[738] ?? DecodeUtf8(738, 20460, 23);
        }

        public static string GetString739()
        {
            return CachedStrings[739] ?? DecodeUtf8(739, 20483, 16);
        }

        public static string GetString740()
        {
            return CachedStrings[740] ?? DecodeUtf8(740, 20499, 22);
        }

        public static string GetString741()
        {
            return CachedStrings[741] ?? DecodeUtf8(741, 20521, 27);
        }

        public static string GetString742()
        {
            return CachedStrings[742] ?? DecodeUtf8(742, 20548, 19);
        }

        public static string GetString743()
        {
            // 20567 + 49 = 20616; GetString746 uses the same length.
            return CachedStrings[743] ?? DecodeUtf8(743, 20567, 49);
        }

        public static string GetString744()
        {
            return CachedStrings[744] ?? DecodeUtf8(744, 20616, 13);
        }

        public static string GetString745()
        {
            return CachedStrings[745] ?? DecodeUtf8(745, 20629, 19);
        }

        public static string GetString746()
        {
            // 20648 + 49 = 20697, start of GetString747.
            return CachedStrings[746] ?? DecodeUtf8(746, 20648, 49);
        }

        public static string GetString747()
        {
            // 20697 + 19 = 20716, exactly where the last range begins.
            return CachedStrings[747] ?? DecodeUtf8(747, 20697, 19);
        }

        public static string GetString748()
        {
            // Last entry of the run: 20716 + 53 = 20769, so the 374 ranges cover 20769 − 10370 =
            // 10399 units, about 27.8 per entry on average.
            return CachedStrings[748] ?? DecodeUtf8(748, 20716, 53);
        }
    }
}
