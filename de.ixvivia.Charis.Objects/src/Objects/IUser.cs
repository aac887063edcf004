/*
 * Four string change handlers, plus a password generator that takes an IObjectAdministration and
 * returns a string.
 */
using de.ixvivia.Charis.Interfaces;

namespace de.ixvivia.Charis.Objects.Objects;

internal interface IUser {
    void FirstNameChanged(string previousValue, string newValue);
    void LastNameChanged(string previousValue, string newValue);
    void UserNameChanged(string previousValue, string newValue);
    void PasswordChanged(string previousValue, string newValue);
    string GeneratePassword(IObjectAdministration admin);
}
