/// <summary>
/// 支付订单
/// </summary>
public class CloudPaymentOrder
{
    /// <summary>
    /// Leaves every property at its default: null strings and zero ints.
    /// </summary>
    public CloudPaymentOrder()
    {
    }
    /// <summary>
    /// 根据BuData创建基本类型的数据
    /// </summary>
    public CloudPaymentOrder(CloudObject data)
    {
        // Each key is copied only when it is present, so a record missing a field leaves that
        // property at its default instead of being read.
        if (data.Has("UserId"))
        {
            this.UserId = data["UserId"].ToString();
        }
        if (data.Has("OrderId"))
        {
            this.OrderId = data["OrderId"].ToString();
        }
        if (data.Has("State"))
        {
            // State and PayIndex are converted with ToInt, while the string fields use ToString.
            this.State = data["State"].ToInt();
        }
        if (data.Has("PayIndex"))
        {
            this.PayIndex = data["PayIndex"].ToInt();
        }
    }
    //订单所有者Id
    public string UserId { get; set; }
    //订单唯一Id
    public string OrderId { get; set; }
    //订单状态
    public int State { get; set; }
    //支付成功之后得到的虚拟货币数量（由于恶性的作弊订单存在，玩家能够拿到的货币与订单Price可能存在不一致）
    public int PayIndex { get; set; }
}
