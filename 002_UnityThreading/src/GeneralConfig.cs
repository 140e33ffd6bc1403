public class GeneralConfig
{
	// if you add a new language to the game add in this dictionary
	public static string[] SupportedLanguages = {"English",
											"French",
											"Italian",
											"Spanish",
											"German",
											"European",
											"Russian"};
}
