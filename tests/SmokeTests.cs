using GenericFramework;
using Xunit;

public class SmokeTests
{
    [Fact]
    public void Builds()
    {
        Assert.Equal(LogUtils.LogLevel.Error, LogUtils.LogLevel.FATAL);
    }
}
