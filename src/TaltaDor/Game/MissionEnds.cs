using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;
namespace TaltaDor.Game
{
  #if !SILVERLIGHT
  [Serializable]
  #endif
  public class MissionEnds : TAbstractBase, TBase
  {
    private Dictionary<long, Rewards> _missionRewards;
    private Dictionary<long, int> _damageDone;
    private Dictionary<long, int> _stars;
    private Dictionary<long, Dictionary<string, int>> _skillDamageDone;
    private Dictionary<long, Dictionary<string, int>> _autoDamageDone;
    private Dictionary<long, Dictionary<string, int>> _hpHealed;
    private Dictionary<long, Dictionary<string, int>> _hpRemaining;
    private Dictionary<long, Dictionary<string, int>> _damageTaken;
    private Dictionary<long, Dictionary<string, int>> _dodgeCount;
    private Dictionary<long, Dictionary<string, int>> _skillCount;

    public MissionEnds() {
    }

    public MissionEnds(bool success) : this() {
      this.Success = success;
    }

    public string ToDebugString() {
      StringBuilder __sb = new StringBuilder ("MissionEnds(");
      __sb.Append("Success: ");
      __sb.Append(this.Success);
      if (this.MissionRewards != null) {
        __sb.Append(",MissionRewards: ");
        __sb.Append(this.MissionRewards.ToDebugString());
      }
      if (this.DamageDone != null) {
        __sb.Append(",DamageDone: ");
        __sb.Append(this.DamageDone.ToDebugString());
      }
      __sb.Append(")");
      return __sb.ToString();
    }

    public bool Success { get; set; }

    public Dictionary<long, Rewards> MissionRewards
    {
      get {
        return _missionRewards;
      }
      set {
        __isset.missionRewards = true;
        this._missionRewards = value;
      }
    }

    public Dictionary<long, int> DamageDone
    {
      get {
        return _damageDone;
      }
      set {
        __isset.damageDone = true;
        this._damageDone = value;
      }
    }

    public Dictionary<long, int> Stars
    {
      get {
        return _stars;
      }
      set {
        __isset.stars = true;
        this._stars = value;
      }
    }

    public Dictionary<long, Dictionary<string, int>> SkillDamageDone
    {
      get {
        return _skillDamageDone;
      }
      set {
        __isset.skillDamageDone = true;
        this._skillDamageDone = value;
      }
    }

    public Dictionary<long, Dictionary<string, int>> AutoDamageDone
    {
      get {
        return _autoDamageDone;
      }
      set {
        __isset.autoDamageDone = true;
        this._autoDamageDone = value;
      }
    }

    public Dictionary<long, Dictionary<string, int>> HpHealed
    {
      get {
        return _hpHealed;
      }
      set {
        __isset.hpHealed = true;
        this._hpHealed = value;
      }
    }

    public Dictionary<long, Dictionary<string, int>> HpRemaining
    {
      get {
        return _hpRemaining;
      }
      set {
        __isset.hpRemaining = true;
        this._hpRemaining = value;
      }
    }

    public Dictionary<long, Dictionary<string, int>> DamageTaken
    {
      get {
        return _damageTaken;
      }
      set {
        __isset.damageTaken = true;
        this._damageTaken = value;
      }
    }

    public Dictionary<long, Dictionary<string, int>> DodgeCount
    {
      get {
        return _dodgeCount;
      }
      set {
        __isset.dodgeCount = true;
        this._dodgeCount = value;
      }
    }

    public Dictionary<long, Dictionary<string, int>> SkillCount
    {
      get {
        return _skillCount;
      }
      set {
        __isset.skillCount = true;
        this._skillCount = value;
      }
    }


    public Isset __isset;
    #if !SILVERLIGHT
    [Serializable]
    #endif
    public struct Isset {
      public bool missionRewards;
      public bool damageDone;
      public bool stars;
      public bool skillDamageDone;
      public bool autoDamageDone;
      public bool hpHealed;
      public bool hpRemaining;
      public bool damageTaken;
      public bool dodgeCount;
      public bool skillCount;
    }

    public void Read (TProtocol iprot)
    {
      bool isset_success = false;
      TField field;
      iprot.ReadStructBegin();
      while (true)
      {
        field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.Bool) {
              Success = iprot.ReadBool();
              isset_success = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.Map) {
              {
                MissionRewards = new Dictionary<long, Rewards>();
                TMap _map26 = iprot.ReadMapBegin();
                for( int _i27 = 0; _i27 < _map26.Count; ++_i27)
                {
                  long _key28;
                  Rewards _val29;
                  _key28 = iprot.ReadI64();
                  _val29 = new Rewards();
                  _val29.Read(iprot);
                  MissionRewards[_key28] = _val29;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.Map) {
              {
                DamageDone = new Dictionary<long, int>();
                TMap _map30 = iprot.ReadMapBegin();
                for( int _i31 = 0; _i31 < _map30.Count; ++_i31)
                {
                  long _key32;
                  int _val33;
                  _key32 = iprot.ReadI64();
                  _val33 = iprot.ReadI32();
                  DamageDone[_key32] = _val33;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.Map) {
              {
                Stars = new Dictionary<long, int>();
                TMap _map34 = iprot.ReadMapBegin();
                for( int _i35 = 0; _i35 < _map34.Count; ++_i35)
                {
                  long _key36;
                  int _val37;
                  _key36 = iprot.ReadI64();
                  _val37 = iprot.ReadI32();
                  Stars[_key36] = _val37;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.Map) {
              {
                SkillDamageDone = new Dictionary<long, Dictionary<string, int>>();
                TMap _map38 = iprot.ReadMapBegin();
                for( int _i39 = 0; _i39 < _map38.Count; ++_i39)
                {
                  long _key40;
                  Dictionary<string, int> _val41;
                  _key40 = iprot.ReadI64();
                  {
                    _val41 = new Dictionary<string, int>();
                    TMap _map42 = iprot.ReadMapBegin();
                    for( int _i43 = 0; _i43 < _map42.Count; ++_i43)
                    {
                      string _key44;
                      int _val45;
                      _key44 = iprot.ReadString();
                      _val45 = iprot.ReadI32();
                      _val41[_key44] = _val45;
                    }
                    iprot.ReadMapEnd();
                  }
                  SkillDamageDone[_key40] = _val41;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.Map) {
              {
                AutoDamageDone = new Dictionary<long, Dictionary<string, int>>();
                TMap _map46 = iprot.ReadMapBegin();
                for( int _i47 = 0; _i47 < _map46.Count; ++_i47)
                {
                  long _key48;
                  Dictionary<string, int> _val49;
                  _key48 = iprot.ReadI64();
                  {
                    _val49 = new Dictionary<string, int>();
                    TMap _map50 = iprot.ReadMapBegin();
                    for( int _i51 = 0; _i51 < _map50.Count; ++_i51)
                    {
                      string _key52;
                      int _val53;
                      _key52 = iprot.ReadString();
                      _val53 = iprot.ReadI32();
                      _val49[_key52] = _val53;
                    }
                    iprot.ReadMapEnd();
                  }
                  AutoDamageDone[_key48] = _val49;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.Map) {
              {
                HpHealed = new Dictionary<long, Dictionary<string, int>>();
                TMap _map54 = iprot.ReadMapBegin();
                for( int _i55 = 0; _i55 < _map54.Count; ++_i55)
                {
                  long _key56;
                  Dictionary<string, int> _val57;
                  _key56 = iprot.ReadI64();
                  {
                    _val57 = new Dictionary<string, int>();
                    TMap _map58 = iprot.ReadMapBegin();
                    for( int _i59 = 0; _i59 < _map58.Count; ++_i59)
                    {
                      string _key60;
                      int _val61;
                      _key60 = iprot.ReadString();
                      _val61 = iprot.ReadI32();
                      _val57[_key60] = _val61;
                    }
                    iprot.ReadMapEnd();
                  }
                  HpHealed[_key56] = _val57;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == TType.Map) {
              {
                HpRemaining = new Dictionary<long, Dictionary<string, int>>();
                TMap _map62 = iprot.ReadMapBegin();
                for( int _i63 = 0; _i63 < _map62.Count; ++_i63)
                {
                  long _key64;
                  Dictionary<string, int> _val65;
                  _key64 = iprot.ReadI64();
                  {
                    _val65 = new Dictionary<string, int>();
                    TMap _map66 = iprot.ReadMapBegin();
                    for( int _i67 = 0; _i67 < _map66.Count; ++_i67)
                    {
                      string _key68;
                      int _val69;
                      _key68 = iprot.ReadString();
                      _val69 = iprot.ReadI32();
                      _val65[_key68] = _val69;
                    }
                    iprot.ReadMapEnd();
                  }
                  HpRemaining[_key64] = _val65;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == TType.Map) {
              {
                DamageTaken = new Dictionary<long, Dictionary<string, int>>();
                TMap _map70 = iprot.ReadMapBegin();
                for( int _i71 = 0; _i71 < _map70.Count; ++_i71)
                {
                  long _key72;
                  Dictionary<string, int> _val73;
                  _key72 = iprot.ReadI64();
                  {
                    _val73 = new Dictionary<string, int>();
                    TMap _map74 = iprot.ReadMapBegin();
                    for( int _i75 = 0; _i75 < _map74.Count; ++_i75)
                    {
                      string _key76;
                      int _val77;
                      _key76 = iprot.ReadString();
                      _val77 = iprot.ReadI32();
                      _val73[_key76] = _val77;
                    }
                    iprot.ReadMapEnd();
                  }
                  DamageTaken[_key72] = _val73;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 10:
            if (field.Type == TType.Map) {
              {
                DodgeCount = new Dictionary<long, Dictionary<string, int>>();
                TMap _map78 = iprot.ReadMapBegin();
                for( int _i79 = 0; _i79 < _map78.Count; ++_i79)
                {
                  long _key80;
                  Dictionary<string, int> _val81;
                  _key80 = iprot.ReadI64();
                  {
                    _val81 = new Dictionary<string, int>();
                    TMap _map82 = iprot.ReadMapBegin();
                    for( int _i83 = 0; _i83 < _map82.Count; ++_i83)
                    {
                      string _key84;
                      int _val85;
                      _key84 = iprot.ReadString();
                      _val85 = iprot.ReadI32();
                      _val81[_key84] = _val85;
                    }
                    iprot.ReadMapEnd();
                  }
                  DodgeCount[_key80] = _val81;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 11:
            if (field.Type == TType.Map) {
              {
                SkillCount = new Dictionary<long, Dictionary<string, int>>();
                TMap _map86 = iprot.ReadMapBegin();
                for( int _i87 = 0; _i87 < _map86.Count; ++_i87)
                {
                  long _key88;
                  Dictionary<string, int> _val89;
                  _key88 = iprot.ReadI64();
                  {
                    _val89 = new Dictionary<string, int>();
                    TMap _map90 = iprot.ReadMapBegin();
                    for( int _i91 = 0; _i91 < _map90.Count; ++_i91)
                    {
                      string _key92;
                      int _val93;
                      _key92 = iprot.ReadString();
                      _val93 = iprot.ReadI32();
                      _val89[_key92] = _val93;
                    }
                    iprot.ReadMapEnd();
                  }
                  SkillCount[_key88] = _val89;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
      if (!isset_success)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("MissionEnds");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      field.Name = "success";
      field.Type = TType.Bool;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteBool(Success);
      oprot.WriteFieldEnd();
      if (MissionRewards != null && __isset.missionRewards) {
        field.Name = "missionRewards";
        field.Type = TType.Map;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new TMap(TType.I64, TType.Struct, MissionRewards.Count));
          foreach (long _iter94 in MissionRewards.Keys)
          {
            oprot.WriteI64(_iter94);
            MissionRewards[_iter94].Write(oprot);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (DamageDone != null && __isset.damageDone) {
        field.Name = "damageDone";
        field.Type = TType.Map;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new TMap(TType.I64, TType.I32, DamageDone.Count));
          foreach (long _iter95 in DamageDone.Keys)
          {
            oprot.WriteI64(_iter95);
            oprot.WriteI32(DamageDone[_iter95]);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (Stars != null && __isset.stars) {
        field.Name = "stars";
        field.Type = TType.Map;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new TMap(TType.I64, TType.I32, Stars.Count));
          foreach (long _iter96 in Stars.Keys)
          {
            oprot.WriteI64(_iter96);
            oprot.WriteI32(Stars[_iter96]);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (SkillDamageDone != null && __isset.skillDamageDone) {
        field.Name = "skillDamageDone";
        field.Type = TType.Map;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new TMap(TType.I64, TType.Map, SkillDamageDone.Count));
          foreach (long _iter97 in SkillDamageDone.Keys)
          {
            oprot.WriteI64(_iter97);
            {
              oprot.WriteMapBegin(new TMap(TType.String, TType.I32, SkillDamageDone[_iter97].Count));
              foreach (string _iter98 in SkillDamageDone[_iter97].Keys)
              {
                oprot.WriteString(_iter98);
                oprot.WriteI32(SkillDamageDone[_iter97][_iter98]);
              }
              oprot.WriteMapEnd();
            }
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (AutoDamageDone != null && __isset.autoDamageDone) {
        field.Name = "autoDamageDone";
        field.Type = TType.Map;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new TMap(TType.I64, TType.Map, AutoDamageDone.Count));
          foreach (long _iter99 in AutoDamageDone.Keys)
          {
            oprot.WriteI64(_iter99);
            {
              oprot.WriteMapBegin(new TMap(TType.String, TType.I32, AutoDamageDone[_iter99].Count));
              foreach (string _iter100 in AutoDamageDone[_iter99].Keys)
              {
                oprot.WriteString(_iter100);
                oprot.WriteI32(AutoDamageDone[_iter99][_iter100]);
              }
              oprot.WriteMapEnd();
            }
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (HpHealed != null && __isset.hpHealed) {
        field.Name = "hpHealed";
        field.Type = TType.Map;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new TMap(TType.I64, TType.Map, HpHealed.Count));
          foreach (long _iter101 in HpHealed.Keys)
          {
            oprot.WriteI64(_iter101);
            {
              oprot.WriteMapBegin(new TMap(TType.String, TType.I32, HpHealed[_iter101].Count));
              foreach (string _iter102 in HpHealed[_iter101].Keys)
              {
                oprot.WriteString(_iter102);
                oprot.WriteI32(HpHealed[_iter101][_iter102]);
              }
              oprot.WriteMapEnd();
            }
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (HpRemaining != null && __isset.hpRemaining) {
        field.Name = "hpRemaining";
        field.Type = TType.Map;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new TMap(TType.I64, TType.Map, HpRemaining.Count));
          foreach (long _iter103 in HpRemaining.Keys)
          {
            oprot.WriteI64(_iter103);
            {
              oprot.WriteMapBegin(new TMap(TType.String, TType.I32, HpRemaining[_iter103].Count));
              foreach (string _iter104 in HpRemaining[_iter103].Keys)
              {
                oprot.WriteString(_iter104);
                oprot.WriteI32(HpRemaining[_iter103][_iter104]);
              }
              oprot.WriteMapEnd();
            }
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (DamageTaken != null && __isset.damageTaken) {
        field.Name = "damageTaken";
        field.Type = TType.Map;
        field.ID = 9;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new TMap(TType.I64, TType.Map, DamageTaken.Count));
          foreach (long _iter105 in DamageTaken.Keys)
          {
            oprot.WriteI64(_iter105);
            {
              oprot.WriteMapBegin(new TMap(TType.String, TType.I32, DamageTaken[_iter105].Count));
              foreach (string _iter106 in DamageTaken[_iter105].Keys)
              {
                oprot.WriteString(_iter106);
                oprot.WriteI32(DamageTaken[_iter105][_iter106]);
              }
              oprot.WriteMapEnd();
            }
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (DodgeCount != null && __isset.dodgeCount) {
        field.Name = "dodgeCount";
        field.Type = TType.Map;
        field.ID = 10;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new TMap(TType.I64, TType.Map, DodgeCount.Count));
          foreach (long _iter107 in DodgeCount.Keys)
          {
            oprot.WriteI64(_iter107);
            {
              oprot.WriteMapBegin(new TMap(TType.String, TType.I32, DodgeCount[_iter107].Count));
              foreach (string _iter108 in DodgeCount[_iter107].Keys)
              {
                oprot.WriteString(_iter108);
                oprot.WriteI32(DodgeCount[_iter107][_iter108]);
              }
              oprot.WriteMapEnd();
            }
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (SkillCount != null && __isset.skillCount) {
        field.Name = "skillCount";
        field.Type = TType.Map;
        field.ID = 11;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new TMap(TType.I64, TType.Map, SkillCount.Count));
          foreach (long _iter109 in SkillCount.Keys)
          {
            oprot.WriteI64(_iter109);
            {
              oprot.WriteMapBegin(new TMap(TType.String, TType.I32, SkillCount[_iter109].Count));
              foreach (string _iter110 in SkillCount[_iter109].Keys)
              {
                oprot.WriteString(_iter110);
                oprot.WriteI32(SkillCount[_iter109][_iter110]);
              }
              oprot.WriteMapEnd();
            }
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("MissionEnds(");
      __sb.Append("Success: ");
      __sb.Append(Success);
      __sb.Append(",MissionRewards: ");
      __sb.Append(MissionRewards);
      __sb.Append(",DamageDone: ");
      __sb.Append(DamageDone);
      __sb.Append(",Stars: ");
      __sb.Append(Stars);
      __sb.Append(",SkillDamageDone: ");
      __sb.Append(SkillDamageDone);
      __sb.Append(",AutoDamageDone: ");
      __sb.Append(AutoDamageDone);
      __sb.Append(",HpHealed: ");
      __sb.Append(HpHealed);
      __sb.Append(",HpRemaining: ");
      __sb.Append(HpRemaining);
      __sb.Append(",DamageTaken: ");
      __sb.Append(DamageTaken);
      __sb.Append(",DodgeCount: ");
      __sb.Append(DodgeCount);
      __sb.Append(",SkillCount: ");
      __sb.Append(SkillCount);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
