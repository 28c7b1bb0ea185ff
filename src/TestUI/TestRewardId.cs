/*
 * Test reward ids: three consecutive values from hexadecimal 186A1 upward.
 */
namespace TestUI
{
    public enum TestRewardId
    {
        AddGold = 0x186a1,
        AddOre = 0x186a2,
        AddDollar = 0x186a3
    }
}
