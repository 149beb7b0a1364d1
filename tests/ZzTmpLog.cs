static class ZzTmpLog
{
	[System.Runtime.CompilerServices.ModuleInitializer]
	internal static void Init()
	{
		var w = new System.IO.StreamWriter("/tmp/w_testlog.txt", false) { AutoFlush = true };
		System.Console.SetError(w);
		System.Console.SetOut(w);
	}
}
