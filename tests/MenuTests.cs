using Xunit;

public class MenuTests
{
	[Fact]
	public void FirstLaunchWarnsThenOpensTheTitle()
	{
		string output = PlayerRun.Run("screen\nclick 270 480\nscreen\n");
		Assert.Contains("【存档警告！】", output);
		string title = PlayerRun.LastScreen(output);
		Assert.Contains("开 始 游 戏", title);
		Assert.Contains("退 出 游 戏", title);
		Assert.Contains("sprite titleUI[0]", title);
		Assert.DoesNotContain("存档警告", title);
	}
}
