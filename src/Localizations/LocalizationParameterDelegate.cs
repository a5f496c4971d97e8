namespace Pelsara.Localizations
{
	/// <summary>
	/// The delegate to use when creating localization parameters. 
	/// <para>The parameter must either be primitive or return a string when ToString() is called.</para>
	/// </summary>
	public delegate object LocalizationParameterDelegate();
}
