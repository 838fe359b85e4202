namespace CrossCompileSharing.Data
{
	/// <summary>
	/// Метка, которая передается вместо значения пароля (сам пароль клиенту не отдается).
	/// </summary>
	public static class PasswordMark
	{
		/// <summary>
		/// Значение метки.
		/// </summary>
		public static readonly string Value = "********";
	}
}
