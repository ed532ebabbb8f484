/*
 * Stores friend and friend-application data as eight string lists: user id, portrait URL, name and
 * description for each of the two groups. getValue and the list overload of setValue pick a list
 * by its exact property name. getFetched runs the base fetch and then asks the friend API model to
 * fetch the data.
 */
using LorreVia.Mgr;
using System;
using System.Collections.Generic;
using Random = UnityEngine.Random;
namespace DistortionMission
{
  [ValueDataAttribute((int)ValueDataEnum.FriendInfo, AssignMethodEnum.internetAssign, "")]
  public class FriendInfo : BasicValueData
  {
    public List<string> friendUserIdList
    {
      get;
      set;
    } 
    public List<string> friendPortUrlList
    {
      get;
      set;
    } 
    public List<string> friendNameList
    {
      get;
      set;
    } 
    public List<string> friendDescList
    {
      get;
      set;
    } 
    public List<string> applyUserIdList
    {
      get;
      set;
    } 
    public List<string> applyPortUrlList
    {
      get;
      set;
    } 
    public List<string> applyNameList
    {
      get;
      set;
    } 
    public List<string> applyDescList
    {
      get;
      set;
    }

    /// <summary>
    /// Each known name returns a new List copied from the stored one, so changes a caller makes to
    /// the result do not reach the stored list. If the stored list is still null, the
    /// List&lt;string&gt; constructor throws ArgumentNullException.
    /// </summary>
    public override ValueDataResult getValue(string propertyName)
    {
      if (propertyName.Equals("friendUserIdList")) {
        return new ValueDataResult(null, new List<string>(this.friendUserIdList), ValueDataResultTypeEnum.pureString);
      }
      if (propertyName.Equals("friendPortUrlList")) {
        return new ValueDataResult(null, new List<string>(this.friendPortUrlList), ValueDataResultTypeEnum.pureString);
      }
      if (propertyName.Equals("friendNameList")) {
        return new ValueDataResult(null, new List<string>(this.friendNameList), ValueDataResultTypeEnum.pureString);
      }
      if (propertyName.Equals("friendDescList")) {
        return new ValueDataResult(null, new List<string>(this.friendDescList), ValueDataResultTypeEnum.pureString);
      }
      if (propertyName.Equals("applyUserIdList")) {
        return new ValueDataResult(null, new List<string>(this.applyUserIdList), ValueDataResultTypeEnum.pureString);
      }
      if (propertyName.Equals("applyPortUrlList")) {
        return new ValueDataResult(null, new List<string>(this.applyPortUrlList), ValueDataResultTypeEnum.pureString);
      }
      if (propertyName.Equals("applyNameList")) {
        return new ValueDataResult(null, new List<string>(this.applyNameList), ValueDataResultTypeEnum.pureString);
      }
      if (propertyName.Equals("applyDescList")) {
        return new ValueDataResult(null, new List<string>(this.applyDescList), ValueDataResultTypeEnum.pureString);
      }
      // An unknown name is logged and returns a result with a null list, typed numberString rather
      // than pureString.
      BDebug.LogError("FriendInfo getValue błŁ");
      return new ValueDataResult(null, null, ValueDataResultTypeEnum.numberString);
    }

    /// <summary>
    /// This overload stores nothing. The names purify, recoverySpeed and lastCheckTime are ignored
    /// silently, and any other name is logged as an error.
    /// </summary>
    public override void setValue(string propertyName, string newValue)
    {
      if (!propertyName.Equals("purify") && !propertyName.Equals("recoverySpeed") && !propertyName.Equals("lastCheckTime"))
      {
        BDebug.LogError("FriendInfo setValue błŁ");
      }
    }
    /// <summary>
    /// Stores the caller's list object itself, not a copy, so later changes the caller makes to it
    /// show up in getValue results. A null list is accepted here, and getValue then throws for that
    /// name.
    /// </summary>
    public override void setValue(string propertyName, List<string> newValue)
    {
      if (propertyName.Equals("friendUserIdList")) {
        this.friendUserIdList = newValue;
        return;
      }
      if (propertyName.Equals("friendPortUrlList")) {
        this.friendPortUrlList = newValue;
        return;
      }
      if (propertyName.Equals("friendNameList")) {
        this.friendNameList = newValue;
        return;
      }
      if (propertyName.Equals("friendDescList")) {
        this.friendDescList = newValue;
        return;
      }
      if (propertyName.Equals("applyUserIdList")) {
        this.applyUserIdList = newValue;
        return;
      }
      if (propertyName.Equals("applyPortUrlList")) {
        this.applyPortUrlList = newValue;
        return;
      }
      if (propertyName.Equals("applyNameList")) {
        this.applyNameList = newValue;
        return;
      }
      if (propertyName.Equals("applyDescList")) {
        this.applyDescList = newValue;
        return;
      }
      BDebug.LogError("FriendInfo setValue błŁ");
    }

    public override void commitInsert()
    {
      base.commitInsert();
    }

    public override void commitChange()
    {
      base.commitChange();
    }

    /// <summary>
    /// The base fetch runs first, then FriendApiModel, found under ApiEnum.friend, is told to fetch
    /// the friend data.
    /// </summary>
    public override void getFetched()
    {
      base.getFetched();
      ManagerBase<ApiModelManager, ApiAttribute>.Inst.getApiInst<FriendApiModel>((int) ApiEnum.friend).friendFetch();
    }
  }
}
