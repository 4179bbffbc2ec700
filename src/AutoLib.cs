namespace AutoLib
{
	/// <summary>
	/// What the program shares between its parts.
	/// </summary>
	public class SharedData
	{
		/// <summary>The logged-in user, set by the host.</summary>
		public static AutoLibLocal.UserInfoStruct userInfo;
	}
}
