/*
 * Runs the example input through Program.Run and checks chosen output lines for the pickup, spent
 * ammo, dummy damage and a rejected input.
 */
using System.IO;
using Xunit;

public class StartTests
{
	[Fact]
	public void S1_Example_walks_to_the_pistol_picks_it_up_and_shoots_the_dummy()
	{
		StringWriter output = new StringWriter();
		Program.Run(new StringReader(File.ReadAllText("../../../../example/walk-and-shoot.txt")), output);
		string[] lines = output.ToString().Trim().Split('\n');
		Assert.Contains("held - ", lines[0]);
		Assert.Contains("held Pistol:12", lines[2]);
		Assert.Contains("Pistol:", lines[6]);
		Assert.DoesNotContain("Pistol:12", lines[6]);
		Assert.True(DummyHp(lines[6]) < DummyHp(lines[0]));
		Assert.Equal("unknown input: FOO", lines[7].Trim());
	}

	/// <summary>
	/// The dummy's life is the line's last space-separated token.
	/// </summary>
	static int DummyHp(string line) { return int.Parse(line.Substring(line.LastIndexOf(' ') + 1)); }
}
