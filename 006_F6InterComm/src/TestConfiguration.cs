namespace F6InterComm
{
	/// <summary>
	/// Settings shared by the tests of a session (held in Globals.TestSettings).
	/// </summary>
	public class TestConfiguration
	{
	}
}
