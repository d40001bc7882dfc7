/*
 * Checks the cloud record classes and the purchase verification parser. Cloud records keep their
 * fields in generic slots read by index: "DataType" holds the record's type and "Value1", "Value2"
 * and so on hold its fields in a fixed order. The later cases check how payment orders copy
 * values, how friend nominations go through JSON, and how verification text is read, including bad
 * input.
 */
using System;
using System.Collections.Generic;
using com.adjust.sdk.purchase;
using Newtonsoft.Json;
using Xunit;

public class RecordTests : TestBase
{
    [Fact]
    public void CloudRecordsTagTheirTypeAndKeepFieldsInTheirSlots()
    {
        var date = new DateTime(2026, 1, 2);
        var code = new CloudUserUseCode { RewordCode = "ABC", UseDate = date };
        // Each record fills its DataType slot with its enum value when it is made, and its first
        // field goes to Value1.
        Assert.Equal((int)EBackUpDataType.UseRewordCode, code["DataType"]);
        Assert.Equal("ABC", code["Value1"]);
        Assert.Equal(date, code.UseDate);

        var backUp = new CloudBackUpData { DataVersion = 2, Data = "{}", FinishedRollBack = "Finished" };
        Assert.Equal((int)EBackUpDataType.UserData, backUp["DataType"]);
        // The fields go into the slots in the order DataVersion, Data, FinishedRollBack.
        Assert.Equal(new object[] { 2, "{}", "Finished" }, new[] { backUp["Value1"], backUp["Value2"], backUp["Value3"] });

        var invite = new CloudInviteData { PlatformUserId = "p1", Platform = 3 };
        Assert.Equal((int)EBackUpDataType.InviteData, invite["DataType"]);
        Assert.Equal(new object[] { "p1", 3 }, new[] { invite["Value1"], invite["Value2"] });

        var pub = new CloudUserPublicData { Sentiment = 5, SentimentChance = 7 };
        Assert.Equal((int)EBackUpDataType.PublicData, pub["DataType"]);
        Assert.Equal(7, pub.SentimentChance);
        var friends = new CloudFriends { Friends = "f1,f2" };
        Assert.Equal((int)EBackUpDataType.FriendsInfo, friends["DataType"]);
        Assert.Equal("f1,f2", friends["Value1"]);
    }

    [Fact]
    public void UnsetSlotsReadAsDefaults()
    {
        // A slot that was never set reads as the field's default: 0 for a number and null for a
        // string.
        var backUp = new CloudBackUpData();
        Assert.Equal(0, backUp.DataVersion);
        Assert.Null(backUp.FinishedRollBack);
    }

    [Fact]
    public void PaymentOrderCopiesOnlyTheKeysItHas()
    {
        var data = new CloudObject();
        data["UserId"] = "u1";
        data["State"] = "3";
        // The string "3" is converted to the integer 3. Keys the source lacks leave OrderId null
        // and PayIndex 0.
        var order = new CloudPaymentOrder(data);
        Assert.Equal("u1", order.UserId);
        Assert.Equal(3, order.State);
        Assert.Null(order.OrderId);
        Assert.Equal(0, order.PayIndex);
    }

    [Fact]
    public void FriendNominationsRoundTripWithoutTheRequestFlag()
    {
        var list = new List<CloudFriendNomination> { new CloudFriendNomination { UserId = "u2", TotalStar = 9, HasSendRequest = true } };
        string json = JsonConvert.SerializeObject(list);
        // HasSendRequest is left out of the JSON, so it comes back false after the round trip even
        // though it was true.
        Assert.DoesNotContain("HasSendRequest", json);
        var back = JsonConvert.DeserializeObject<List<CloudFriendNomination>>(json);
        Assert.Equal("u2", back[0].UserId);
        Assert.Equal(9, back[0].TotalStar);
        Assert.False(back[0].HasSendRequest);
    }

    [Fact]
    public void VerificationInfoReadsJsonAndLeavesAllUnsetForBadText()
    {
        // The JSON keys are snake case, and verification_state is matched to the enum by name.
        var info = new ADJPVerificationInfo("{\"status_code\":200,\"message\":\"ok\",\"verification_state\":\"ADJPVerificationStateFailed\"}");
        Assert.Equal(200, info.StatusCode);
        Assert.Equal("ok", info.Message);
        Assert.Equal(ADJPVerificationState.ADJPVerificationStateFailed, info.VerificationState);

        // An unknown state name leaves VerificationState null.
        Assert.Null(new ADJPVerificationInfo("{\"status_code\":\"1\",\"verification_state\":\"Bogus\"}").VerificationState);

        // Text that is not JSON leaves every field at its default instead of throwing.
        var bad = new ADJPVerificationInfo("not json");
        Assert.Equal(0, bad.StatusCode);
        Assert.Null(bad.Message);
        Assert.Null(bad.VerificationState);
    }

    [Fact]
    public void VerificationStateToStringNamesEachState()
    {
        foreach (ADJPVerificationState state in Enum.GetValues(typeof(ADJPVerificationState)))
        {
            // Each defined state gives its own enum name, and an undefined value such as 99 gives
            // "INVALID".
            Assert.Equal(state.ToString(), state.VerificationStateToString());
        }
        Assert.Equal("INVALID", ((ADJPVerificationState)99).VerificationStateToString());
    }
}
