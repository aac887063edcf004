/*
 * Declares callbacks for changes to a user's first name, last name, user name and password, plus
 * password generation that takes an IObjectAdministration.
 */
using de.ixvivia.Charis.Interfaces; // Required for IUser's GeneratePassword

namespace de.ixvivia.Charis.Objects.Objects
{
	internal interface IUser
	{
		void FirstNameChanged(string previousValue, string newValue);
		void LastNameChanged(string previousValue, string newValue);
		void UserNameChanged(string previousValue, string newValue);
		void PasswordChanged(string previousValue, string newValue);
		string GeneratePassword(IObjectAdministration admin);
	}
}
