/*
 * Holds an arena's result flag, prefab asset name, mission id and difficulty in public fields.
 */
using System;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;
namespace TaltaDor.Matchmaking
{
  public class ArenaInfo
  {
    public bool success;
    public string PrefabAsset;
    public string MissionId;
    public Int32 Difficulty;
  }  
}
