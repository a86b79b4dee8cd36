/*
 * Lays out four terrain patches around the view for the current realm, as part of the PeltarixGame
 * behaviour. BuildRegionalHorizon starts from the Landscapes entry for realm.region and, for most
 * realm indices, replaces it with a fixed per-index tuple. It then takes placement values from a
 * generator seeded only by realm.index, so the drawn numbers repeat for the same index. Each patch
 * goes to PlaceTerrain with a position built from the forward and side vectors plus a downward
 * drop tied to the drawn height. realm.chamber only decides whether the first two patches trade
 * the near and far slots.
 */
using System;
using UnityEngine;

namespace Peltarix
{
	public partial class PeltarixGame : MonoBehaviour
	{

		/// <summary>
		/// Positions are built as sums of multiples of forward and side plus a downward drop, so
		/// the lengths of these vectors scale every distance directly. The method reads
		/// realm.region, realm.index, realm.chamber, cameraYaw and Landscapes, returns nothing, and
		/// hands all its results to four PlaceTerrain calls.
		/// </summary>
		void BuildRegionalHorizon(Vector3 forward, Vector3 side)
		{
			// The tuple holds three terrain patches followed by two floats: the fourth item is the
			// base scale and the fifth the base height used below. This lookup stays the result
			// only when no line below matches realm.index, which is the case for index 2 and for
			// any index below 0 or above 135.
			var bands = Landscapes[realm.region];
			// Each line matches one realm.index and at most one can match, so their order does not
			// matter; the whole tuple is replaced, never single items. Example: index 0 gives base
			// scale 168 and base height 55.
			if (realm.index == 0) bands = (TerrainPatch.Hengduan, TerrainPatch.DolomitesEast, TerrainPatch.Himalaya, 168f, 55f);
			// Index 1 is also special further down: it keeps a fixed offset of 74 and, like index
			// 0, never swaps its first two patches.
			if (realm.index == 1) bands = (TerrainPatch.Carpathians, TerrainPatch.DolomitesWest, TerrainPatch.ScottishCuillin, 197f, 35f);
			if (realm.index == 3) bands = (TerrainPatch.ScottishCuillin, TerrainPatch.Lofoten, TerrainPatch.Patagonia, 190f, 46f);
			if (realm.index == 4) bands = (TerrainPatch.Carpathians, TerrainPatch.AtlasRange, TerrainPatch.DolomitesWest, 202f, 42f);
			if (realm.index == 5) bands = (TerrainPatch.Lofoten, TerrainPatch.Hengduan, TerrainPatch.Fujiyama, 202f, 47f);
			if (realm.index == 6) bands = (TerrainPatch.Carpathians, TerrainPatch.ScottishCuillin, TerrainPatch.IcelandRhyolite, 195f, 38f);
			if (realm.index == 7) bands = (TerrainPatch.Patagonia, TerrainPatch.Lofoten, TerrainPatch.AlaskaRange, 199f, 53f);
			if (realm.index == 8) bands = (TerrainPatch.Patagonia, TerrainPatch.ScottishCuillin, TerrainPatch.AtlasRange, 194f, 46f);
			if (realm.index == 9) bands = (TerrainPatch.Carpathians, TerrainPatch.Lofoten, TerrainPatch.DolomitesWest, 206f, 37f);
			if (realm.index == 10) bands = (TerrainPatch.AtlasRange, TerrainPatch.ZionMesas, TerrainPatch.Cappadocia, 198f, 42f);
			if (realm.index == 11) bands = (TerrainPatch.DolomitesEast, TerrainPatch.Fujiyama, TerrainPatch.Hengduan, 214f, 45f);
			if (realm.index == 12) bands = (TerrainPatch.ScottishCuillin, TerrainPatch.Carpathians, TerrainPatch.IcelandRhyolite, 181f, 36f);
			if (realm.index == 13) bands = (TerrainPatch.Patagonia, TerrainPatch.DolomitesWest, TerrainPatch.Himalaya, 182f, 67f);
			if (realm.index == 14) bands = (TerrainPatch.IcelandRhyolite, TerrainPatch.Hengduan, TerrainPatch.Carpathians, 208f, 41f);
			if (realm.index == 15) bands = (TerrainPatch.Lofoten, TerrainPatch.ScottishCuillin, TerrainPatch.Patagonia, 210f, 42f);
			if (realm.index == 16) bands = (TerrainPatch.Himalaya, TerrainPatch.DolomitesEast, TerrainPatch.Hengduan, 196f, 62f);
			if (realm.index == 17) bands = (TerrainPatch.AtlasRange, TerrainPatch.ZionMesas, TerrainPatch.Cappadocia, 223f, 48f);
			if (realm.index == 18) bands = (TerrainPatch.ZionMesas, TerrainPatch.Tenerife, TerrainPatch.AtlasRange, 190f, 65f);
			if (realm.index == 19) bands = (TerrainPatch.AtlasRange, TerrainPatch.Cappadocia, TerrainPatch.Carpathians, 213f, 39f);
			if (realm.index == 20) bands = (TerrainPatch.Cappadocia, TerrainPatch.AtlasRange, TerrainPatch.ZionMesas, 193f, 48f);
			if (realm.index == 21) bands = (TerrainPatch.Carpathians, TerrainPatch.AtlasRange, TerrainPatch.Cappadocia, 219f, 38f);
			if (realm.index == 22) bands = (TerrainPatch.Cappadocia, TerrainPatch.ZionMesas, TerrainPatch.AtlasRange, 209f, 43f);
			if (realm.index == 23) bands = (TerrainPatch.ZionMesas, TerrainPatch.AtlasRange, TerrainPatch.Tenerife, 230f, 54f);
			if (realm.index == 24) bands = (TerrainPatch.AtlasRange, TerrainPatch.Cappadocia, TerrainPatch.ZionMesas, 190f, 52f);
			if (realm.index == 25) bands = (TerrainPatch.AtlasRange, TerrainPatch.Cappadocia, TerrainPatch.Tenerife, 216f, 47f);
			if (realm.index == 26) bands = (TerrainPatch.Cappadocia, TerrainPatch.Carpathians, TerrainPatch.AtlasRange, 227f, 37f);
			if (realm.index == 27) bands = (TerrainPatch.ZionMesas, TerrainPatch.AtlasRange, TerrainPatch.Cappadocia, 180f, 67f);
			if (realm.index == 28) bands = (TerrainPatch.Patagonia, TerrainPatch.AtlasRange, TerrainPatch.Lofoten, 201f, 53f);
			if (realm.index == 29) bands = (TerrainPatch.ZionMesas, TerrainPatch.Tenerife, TerrainPatch.AtlasRange, 213f, 69f);
			if (realm.index == 30) bands = (TerrainPatch.Cappadocia, TerrainPatch.AtlasRange, TerrainPatch.ZionMesas, 232f, 46f);
			if (realm.index == 31) bands = (TerrainPatch.AtlasRange, TerrainPatch.Cappadocia, TerrainPatch.Hengduan, 218f, 52f);
			if (realm.index == 32) bands = (TerrainPatch.Carpathians, TerrainPatch.AtlasRange, TerrainPatch.Cappadocia, 201f, 42f);
			if (realm.index == 33) bands = (TerrainPatch.AtlasRange, TerrainPatch.ZionMesas, TerrainPatch.Himalaya, 211f, 72f);
			if (realm.index == 34) bands = (TerrainPatch.Carpathians, TerrainPatch.DolomitesWest, TerrainPatch.ScottishCuillin, 216f, 40f);
			if (realm.index == 35) bands = (TerrainPatch.ScottishCuillin, TerrainPatch.Carpathians, TerrainPatch.Hengduan, 206f, 51f);
			if (realm.index == 36) bands = (TerrainPatch.DolomitesWest, TerrainPatch.Carpathians, TerrainPatch.ZionMesas, 194f, 47f);
			if (realm.index == 37) bands = (TerrainPatch.Lofoten, TerrainPatch.ScottishCuillin, TerrainPatch.Patagonia, 210f, 69f);
			if (realm.index == 38) bands = (TerrainPatch.ScottishCuillin, TerrainPatch.Patagonia, TerrainPatch.Carpathians, 221f, 66f);
			if (realm.index == 39) bands = (TerrainPatch.Cappadocia, TerrainPatch.Carpathians, TerrainPatch.IcelandRhyolite, 200f, 47f);
			if (realm.index == 40) bands = (TerrainPatch.Carpathians, TerrainPatch.DolomitesEast, TerrainPatch.Hengduan, 209f, 43f);
			if (realm.index == 41) bands = (TerrainPatch.DolomitesWest, TerrainPatch.ScottishCuillin, TerrainPatch.Carpathians, 190f, 48f);
			if (realm.index == 42) bands = (TerrainPatch.Lofoten, TerrainPatch.DolomitesEast, TerrainPatch.ScottishCuillin, 217f, 62f);
			if (realm.index == 43) bands = (TerrainPatch.AtlasRange, TerrainPatch.Hengduan, TerrainPatch.ZionMesas, 201f, 53f);
			if (realm.index == 44) bands = (TerrainPatch.Carpathians, TerrainPatch.Lofoten, TerrainPatch.DolomitesWest, 214f, 49f);
			if (realm.index == 45) bands = (TerrainPatch.ScottishCuillin, TerrainPatch.Patagonia, TerrainPatch.IcelandRhyolite, 206f, 66f);
			if (realm.index == 46) bands = (TerrainPatch.Carpathians, TerrainPatch.DolomitesWest, TerrainPatch.ScottishCuillin, 199f, 40f);
			if (realm.index == 47) bands = (TerrainPatch.Cappadocia, TerrainPatch.DolomitesEast, TerrainPatch.Patagonia, 204f, 52f);
			if (realm.index == 48) bands = (TerrainPatch.IcelandRhyolite, TerrainPatch.Hengduan, TerrainPatch.ScottishCuillin, 222f, 63f);
			if (realm.index == 49) bands = (TerrainPatch.DolomitesWest, TerrainPatch.Carpathians, TerrainPatch.ZionMesas, 202f, 43f);
			if (realm.index == 50) bands = (TerrainPatch.ScottishCuillin, TerrainPatch.Lofoten, TerrainPatch.DolomitesEast, 213f, 65f);
			if (realm.index == 51) bands = (TerrainPatch.Lofoten, TerrainPatch.Himalaya, TerrainPatch.DolomitesEast, 193f, 72f);
			if (realm.index == 52) bands = (TerrainPatch.DolomitesWest, TerrainPatch.Patagonia, TerrainPatch.Carpathians, 207f, 53f);
			if (realm.index == 53) bands = (TerrainPatch.ScottishCuillin, TerrainPatch.Lofoten, TerrainPatch.Patagonia, 222f, 69f);
			if (realm.index == 54) bands = (TerrainPatch.Patagonia, TerrainPatch.DolomitesEast, TerrainPatch.Lofoten, 208f, 57f);
			if (realm.index == 55) bands = (TerrainPatch.Himalaya, TerrainPatch.Lofoten, TerrainPatch.DolomitesEast, 211f, 75f);
			if (realm.index == 56) bands = (TerrainPatch.DolomitesWest, TerrainPatch.Carpathians, TerrainPatch.ScottishCuillin, 199f, 50f);
			if (realm.index == 57) bands = (TerrainPatch.Lofoten, TerrainPatch.Patagonia, TerrainPatch.IcelandRhyolite, 218f, 63f);
			if (realm.index == 58) bands = (TerrainPatch.Patagonia, TerrainPatch.Himalaya, TerrainPatch.Lofoten, 199f, 68f);
			if (realm.index == 59) bands = (TerrainPatch.ScottishCuillin, TerrainPatch.Himalaya, TerrainPatch.Patagonia, 224f, 59f);
			if (realm.index == 60) bands = (TerrainPatch.DolomitesEast, TerrainPatch.Carpathians, TerrainPatch.Lofoten, 205f, 54f);
			if (realm.index == 61) bands = (TerrainPatch.Carpathians, TerrainPatch.Lofoten, TerrainPatch.Patagonia, 219f, 46f);
			if (realm.index == 62) bands = (TerrainPatch.Himalaya, TerrainPatch.Patagonia, TerrainPatch.IcelandRhyolite, 188f, 77f);
			if (realm.index == 63) bands = (TerrainPatch.Lofoten, TerrainPatch.ScottishCuillin, TerrainPatch.DolomitesWest, 224f, 51f);
			if (realm.index == 64) bands = (TerrainPatch.DolomitesWest, TerrainPatch.Patagonia, TerrainPatch.Carpathians, 201f, 59f);
			if (realm.index == 65) bands = (TerrainPatch.IcelandRhyolite, TerrainPatch.Lofoten, TerrainPatch.DolomitesEast, 214f, 61f);
			if (realm.index == 66) bands = (TerrainPatch.Patagonia, TerrainPatch.DolomitesEast, TerrainPatch.Himalaya, 211f, 68f);
			if (realm.index == 67) bands = (TerrainPatch.Himalaya, TerrainPatch.ScottishCuillin, TerrainPatch.Lofoten, 207f, 73f);
			if (realm.index == 68) bands = (TerrainPatch.Lofoten, TerrainPatch.Hengduan, TerrainPatch.ScottishCuillin, 220f, 35f);
			if (realm.index == 69) bands = (TerrainPatch.Carpathians, TerrainPatch.DolomitesWest, TerrainPatch.Tenerife, 217f, 40f);
			if (realm.index == 70) bands = (TerrainPatch.Patagonia, TerrainPatch.Lofoten, TerrainPatch.ScottishCuillin, 226f, 43f);
			if (realm.index == 71) bands = (TerrainPatch.Lofoten, TerrainPatch.IcelandRhyolite, TerrainPatch.Patagonia, 239f, 37f);
			if (realm.index == 72) bands = (TerrainPatch.Lofoten, TerrainPatch.Tenerife, TerrainPatch.Carpathians, 215f, 37f);
			if (realm.index == 73) bands = (TerrainPatch.ScottishCuillin, TerrainPatch.Lofoten, TerrainPatch.Hengduan, 220f, 45f);
			if (realm.index == 74) bands = (TerrainPatch.Carpathians, TerrainPatch.AtlasRange, TerrainPatch.Lofoten, 209f, 37f);
			if (realm.index == 75) bands = (TerrainPatch.DolomitesEast, TerrainPatch.Tenerife, TerrainPatch.Lofoten, 215f, 43f);
			if (realm.index == 76) bands = (TerrainPatch.Lofoten, TerrainPatch.Carpathians, TerrainPatch.ScottishCuillin, 214f, 41f);
			if (realm.index == 77) bands = (TerrainPatch.Carpathians, TerrainPatch.Tenerife, TerrainPatch.AtlasRange, 231f, 33f);
			if (realm.index == 78) bands = (TerrainPatch.IcelandRhyolite, TerrainPatch.Lofoten, TerrainPatch.Hengduan, 218f, 45f);
			if (realm.index == 79) bands = (TerrainPatch.ScottishCuillin, TerrainPatch.Tenerife, TerrainPatch.DolomitesEast, 231f, 39f);
			if (realm.index == 80) bands = (TerrainPatch.Lofoten, TerrainPatch.Patagonia, TerrainPatch.Tenerife, 228f, 40f);
			if (realm.index == 81) bands = (TerrainPatch.Tenerife, TerrainPatch.Carpathians, TerrainPatch.Lofoten, 219f, 43f);
			if (realm.index == 82) bands = (TerrainPatch.Patagonia, TerrainPatch.ScottishCuillin, TerrainPatch.IcelandRhyolite, 212f, 54f);
			if (realm.index == 83) bands = (TerrainPatch.Hengduan, TerrainPatch.Lofoten, TerrainPatch.DolomitesWest, 226f, 37f);
			if (realm.index == 84) bands = (TerrainPatch.Lofoten, TerrainPatch.Tenerife, TerrainPatch.Hengduan, 215f, 43f);
			if (realm.index == 85) bands = (TerrainPatch.Tenerife, TerrainPatch.IcelandRhyolite, TerrainPatch.Patagonia, 213f, 55f);
			if (realm.index == 86) bands = (TerrainPatch.IcelandRhyolite, TerrainPatch.Hengduan, TerrainPatch.DolomitesEast, 220f, 68f);
			if (realm.index == 87) bands = (TerrainPatch.AtlasRange, TerrainPatch.ScottishCuillin, TerrainPatch.Tenerife, 206f, 58f);
			if (realm.index == 88) bands = (TerrainPatch.Tenerife, TerrainPatch.ZionMesas, TerrainPatch.Patagonia, 227f, 65f);
			if (realm.index == 89) bands = (TerrainPatch.Tenerife, TerrainPatch.IcelandRhyolite, TerrainPatch.Himalaya, 194f, 73f);
			if (realm.index == 90) bands = (TerrainPatch.DolomitesWest, TerrainPatch.AtlasRange, TerrainPatch.Patagonia, 209f, 51f);
			if (realm.index == 91) bands = (TerrainPatch.IcelandRhyolite, TerrainPatch.Tenerife, TerrainPatch.Lofoten, 215f, 56f);
			if (realm.index == 92) bands = (TerrainPatch.Patagonia, TerrainPatch.Hengduan, TerrainPatch.Tenerife, 204f, 71f);
			if (realm.index == 93) bands = (TerrainPatch.ScottishCuillin, TerrainPatch.Himalaya, TerrainPatch.Tenerife, 224f, 62f);
			if (realm.index == 94) bands = (TerrainPatch.AtlasRange, TerrainPatch.Cappadocia, TerrainPatch.IcelandRhyolite, 211f, 58f);
			if (realm.index == 95) bands = (TerrainPatch.Cappadocia, TerrainPatch.Carpathians, TerrainPatch.DolomitesEast, 224f, 47f);
			if (realm.index == 96) bands = (TerrainPatch.IcelandRhyolite, TerrainPatch.Patagonia, TerrainPatch.ScottishCuillin, 217f, 62f);
			if (realm.index == 97) bands = (TerrainPatch.Tenerife, TerrainPatch.Hengduan, TerrainPatch.ZionMesas, 201f, 67f);
			if (realm.index == 98) bands = (TerrainPatch.ZionMesas, TerrainPatch.Cappadocia, TerrainPatch.Tenerife, 215f, 58f);
			if (realm.index == 99) bands = (TerrainPatch.IcelandRhyolite, TerrainPatch.Himalaya, TerrainPatch.Patagonia, 207f, 74f);
			if (realm.index == 100) bands = (TerrainPatch.Lofoten, TerrainPatch.IcelandRhyolite, TerrainPatch.AtlasRange, 231f, 51f);
			if (realm.index == 101) bands = (TerrainPatch.Tenerife, TerrainPatch.Patagonia, TerrainPatch.DolomitesWest, 211f, 63f);
			if (realm.index == 102) bands = (TerrainPatch.Lofoten, TerrainPatch.Carpathians, TerrainPatch.Hengduan, 214f, 43f);
			if (realm.index == 103) bands = (TerrainPatch.Hengduan, TerrainPatch.IcelandRhyolite, TerrainPatch.ScottishCuillin, 206f, 59f);
			if (realm.index == 104) bands = (TerrainPatch.Carpathians, TerrainPatch.Lofoten, TerrainPatch.Patagonia, 225f, 46f);
			if (realm.index == 105) bands = (TerrainPatch.IcelandRhyolite, TerrainPatch.Hengduan, TerrainPatch.Lofoten, 213f, 51f);
			if (realm.index == 106) bands = (TerrainPatch.Hengduan, TerrainPatch.DolomitesEast, TerrainPatch.Patagonia, 198f, 69f);
			if (realm.index == 107) bands = (TerrainPatch.Carpathians, TerrainPatch.Tenerife, TerrainPatch.ScottishCuillin, 229f, 43f);
			if (realm.index == 108) bands = (TerrainPatch.DolomitesEast, TerrainPatch.Himalaya, TerrainPatch.IcelandRhyolite, 214f, 53f);
			if (realm.index == 109) bands = (TerrainPatch.Lofoten, TerrainPatch.Himalaya, TerrainPatch.Carpathians, 205f, 63f);
			if (realm.index == 110) bands = (TerrainPatch.Patagonia, TerrainPatch.IcelandRhyolite, TerrainPatch.Hengduan, 222f, 61f);
			if (realm.index == 111) bands = (TerrainPatch.ScottishCuillin, TerrainPatch.Carpathians, TerrainPatch.Lofoten, 225f, 50f);
			if (realm.index == 112) bands = (TerrainPatch.Hengduan, TerrainPatch.Lofoten, TerrainPatch.DolomitesWest, 215f, 60f);
			if (realm.index == 113) bands = (TerrainPatch.Carpathians, TerrainPatch.IcelandRhyolite, TerrainPatch.Tenerife, 232f, 41f);
			if (realm.index == 114) bands = (TerrainPatch.Patagonia, TerrainPatch.ScottishCuillin, TerrainPatch.DolomitesEast, 218f, 56f);
			if (realm.index == 115) bands = (TerrainPatch.Lofoten, TerrainPatch.Carpathians, TerrainPatch.IcelandRhyolite, 223f, 49f);
			if (realm.index == 116) bands = (TerrainPatch.IcelandRhyolite, TerrainPatch.Hengduan, TerrainPatch.DolomitesWest, 213f, 65f);
			if (realm.index == 117) bands = (TerrainPatch.ScottishCuillin, TerrainPatch.Lofoten, TerrainPatch.Carpathians, 226f, 48f);
			if (realm.index == 118) bands = (TerrainPatch.Himalaya, TerrainPatch.Hengduan, TerrainPatch.Patagonia, 204f, 64f);
			if (realm.index == 119) bands = (TerrainPatch.Carpathians, TerrainPatch.Patagonia, TerrainPatch.Hengduan, 217f, 55f);
			if (realm.index == 120) bands = (TerrainPatch.DolomitesEast, TerrainPatch.Himalaya, TerrainPatch.Lofoten, 209f, 61f);
			if (realm.index == 121) bands = (TerrainPatch.ScottishCuillin, TerrainPatch.Carpathians, TerrainPatch.Lofoten, 229f, 45f);
			if (realm.index == 122) bands = (TerrainPatch.Tenerife, TerrainPatch.IcelandRhyolite, TerrainPatch.DolomitesWest, 215f, 56f);
			if (realm.index == 123) bands = (TerrainPatch.Hengduan, TerrainPatch.Lofoten, TerrainPatch.Carpathians, 198f, 68f);
			if (realm.index == 124) bands = (TerrainPatch.Himalaya, TerrainPatch.Patagonia, TerrainPatch.Lofoten, 220f, 53f);
			if (realm.index == 125) bands = (TerrainPatch.Carpathians, TerrainPatch.DolomitesEast, TerrainPatch.IcelandRhyolite, 214f, 54f);
			if (realm.index == 126) bands = (TerrainPatch.Lofoten, TerrainPatch.Hengduan, TerrainPatch.ScottishCuillin, 205f, 65f);
			if (realm.index == 127) bands = (TerrainPatch.Patagonia, TerrainPatch.Himalaya, TerrainPatch.Hengduan, 222f, 57f);
			if (realm.index == 128) bands = (TerrainPatch.IcelandRhyolite, TerrainPatch.Lofoten, TerrainPatch.Tenerife, 225f, 46f);
			if (realm.index == 129) bands = (TerrainPatch.DolomitesWest, TerrainPatch.Patagonia, TerrainPatch.Carpathians, 215f, 62f);
			if (realm.index == 130) bands = (TerrainPatch.Carpathians, TerrainPatch.Tenerife, TerrainPatch.DolomitesEast, 232f, 43f);
			if (realm.index == 131) bands = (TerrainPatch.ScottishCuillin, TerrainPatch.Lofoten, TerrainPatch.Hengduan, 219f, 58f);
			if (realm.index == 132) bands = (TerrainPatch.Lofoten, TerrainPatch.Himalaya, TerrainPatch.Patagonia, 223f, 49f);
			if (realm.index == 133) bands = (TerrainPatch.IcelandRhyolite, TerrainPatch.DolomitesEast, TerrainPatch.Tenerife, 214f, 63f);
			if (realm.index == 134) bands = (TerrainPatch.Tenerife, TerrainPatch.Hengduan, TerrainPatch.Carpathians, 226f, 52f);
			if (realm.index == 135) bands = (TerrainPatch.Himalaya, TerrainPatch.DolomitesEast, TerrainPatch.Patagonia, 205f, 68f);
			// Seeding with realm.index alone makes every draw below repeat for the same index;
			// index 0 seeds 83, index 1 seeds 504, index 3 seeds 1346. Draws are taken in source
			// order (bearing, offset, distance, height, scale, then the PlaceTerrain arguments
			// left to right). Inserting, removing or reordering a Range call therefore shifts
			// every later value for all realms.
			var random = new System.Random(83 + realm.index * 421);
			// NextDouble lies in [0,1), so the result runs from lo up to but not including hi. For
			// example, Range(-50f, 65f) with a draw of 0.5 gives 7.5.
			float Range(float lo, float hi) => Mathf.Lerp(lo, hi, (float)random.NextDouble());
			// Indices 0 and 1 never swap. For other indices the swap happens when chamber % 4 is 2
			// or 3, so chambers 2, 3, 6 and 7 swap while 0, 1, 4 and 5 do not. A negative chamber
			// gives a remainder of 0 or below in C#, so it never swaps.
			bool reverseBands = realm.index > 1 && realm.chamber % 4 >= 2;
			// Swapping only exchanges which of the first two tuple items takes the near slot and
			// which takes the far slot. The third item and the behind placement further down are
			// unaffected.
			var near = reverseBands ? bands.Item2 : bands.Item1;
			var far = reverseBands ? bands.Item1 : bands.Item2;
			// The bearing is the camera's yaw at build time plus a per-index angle between -50 and
			// 65, so the terrain turns with cameraYaw. Each PlaceTerrain call adds its own further
			// angle to it.
			float bearing = Range(-50f, 65f) + cameraYaw;
			// Index 1 uses a fixed 74 and, because the conditional skips Range, draws one fewer
			// value. Every later draw for index 1 therefore comes one step earlier in its seeded
			// sequence than the same expression would for other indices.
			float offset = realm.index == 1 ? 74f : Range(53f, 82f);
			// Base forward distance for the near patch, from 91 up to 124; the far patch adds to
			// it.
			float distance = Range(91f, 124f);
			// Height scales the tuple's fifth item by 0.87 to 1.11; for index 0 (base 55) that is
			// about 47.9 up to 61.1. This value also sets how far each patch is lowered.
			float height = bands.Item5 * Range(0.87f, 1.11f);
			// Scale does the same with the fourth item and 0.86 to 1.12; for index 0 (base 168)
			// that is about 144.5 up to 188.2. The later calls multiply it by 1.1, 1.37 and 1.19.
			float scale = bands.Item4 * Range(0.86f, 1.12f);
			// Index 30 alone is pushed outward after the draws, so its random sequence is
			// unchanged: distance becomes 139 up to 172 and offset 77 up to 106.
			if (realm.index == 30) { distance += 48f; offset += 24f; }
			// Near patch: ahead by distance, shifted to the negative side by offset, and lowered
			// by 0.68 of height, so a height of 50 gives a drop of 34. It gets the unmodified
			// scale and height and a yaw 32 degrees below the bearing.
			PlaceTerrain(near, forward * distance - side * offset + Vector3.down * (height * 0.68f), scale, height, bearing - 32f);
			// The far patch sits on the opposite side from the near one: 12 to 34 further ahead, 7
			// to 18 further out than offset, and lowered by 0.79 of height. Its three Range calls
			// run left to right and are the sixth to eighth draws (fifth to seventh for index 1).
			// Its height varies by 0.92 to 1.12 independently of the near patch.
			PlaceTerrain(far, forward * (distance + Range(12f, 34f)) + side * (offset + Range(7f, 18f)) + Vector3.down * (height * 0.79f), scale * 1.1f, height * Range(0.92f, 1.12f), bearing + 97f);
			// The third tuple item is placed with no swap check, 170 to 204 ahead and within 26
			// either side of centre. Its drop of 1.14 times the base height is larger than that of
			// the other three placements (0.68, 0.79 and 0.91). Its height is 1.3 to 1.65 times
			// that base, its scale 1.37 times, and its yaw 168 degrees past the bearing.
			PlaceTerrain(bands.Item3, forward * Range(170f, 204f) + side * Range(-26f, 26f) + Vector3.down * (height * 1.14f), scale * 1.37f, height * Range(1.3f, 1.65f), bearing + 168f);
			// The fourth placement sits behind the view, 120 back along forward and 28 toward the
			// negative side, with no random draw, so only bearing, height and scale vary. It
			// always uses the tuple's second item rather than far. When reverseBands is true, the
			// second item therefore appears twice (near and behind) and the first item once (far).
			PlaceTerrain(bands.Item2, -forward * 120f - side * 28f + Vector3.down * (height * 0.91f), scale * 1.19f, height * 1.04f, bearing + 213f);
		}
	}
}
