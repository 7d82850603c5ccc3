using IxroVo;
using Xunit;

namespace Tests.IxroVo;

public class WrapperTests
{
    [Fact]
    public unsafe void PlayerWrapperGetsItsNativePlayer()
    {
        using var player = new PMPlayerManaged();
        Assert.True(player.GetPlayerExport() != null);
    }
}
