/*
 * Carries a required success flag and an optional Profile, serialized as Thrift fields 1 and 2.
 * The Profile setter raises __isset.profile, and Write emits the profile only when that flag is
 * set and the value is non-null. Read builds a new Profile and lets it read its own nested struct,
 * which throws if the profile lacks any of its required fields. Only a missing success flag makes
 * this struct itself invalid.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace TaltaDor.Profile
{
  [Serializable]
  public class ProfileSubscriptionResponse : TAbstractBase, TBase
  {
    private Profile _profile;

    public Isset __isset;

    /// <summary>
    /// Required, with no flag, and always written. Read does not relate it to Profile, so a
    /// response with Success false may still carry a profile, and one with true may carry none.
    /// </summary>
    public bool Success { get; set; }

    public Profile Profile
    {
      get {
        return _profile;
      }
      set {
        __isset.profile = true;
        this._profile = value;
      }
    }


    [Serializable]
    public struct Isset {
      public bool profile;
    }

    public ProfileSubscriptionResponse() {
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
            if (field.Type == TType.Struct) {
              // A new Profile is made each time, so a reused response never merges into the old
              // one. When field 2 is absent, the previous Profile stays in place.
              Profile = new Profile();
              Profile.Read(iprot);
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
      TStruct struc = new TStruct("ProfileSubscriptionResponse");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      field.Name = "success";
      field.Type = TType.Bool;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteBool(Success);
      oprot.WriteFieldEnd();
      // Both conditions are needed, because assigning null raises the flag yet must still leave
      // the field out.
      if (Profile != null && __isset.profile) {
        field.Name = "profile";
        field.Type = TType.Struct;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        Profile.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("ProfileSubscriptionResponse(");
      __sb.Append("Success: ");
      __sb.Append(Success);
      __sb.Append(",Profile: ");
      __sb.Append(Profile);
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
