/*
 * Holds serializable save state, with per-entry light and memory arrays sized to Campaign.Count.
 */
using System;
using UnityEngine;
namespace Peltarix {
  [Serializable] public class JourneySave { public int version=3; public int unlocked, current=0; public int[] lights=new int[Campaign.Count]; public bool[] memories=new bool[Campaign.Count]; public bool ended=false; }
}
