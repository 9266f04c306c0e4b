/*
 * Extends the Hashids interface with an encoder that takes a string value.
 */
using HashidsNet;

namespace Jaldalia.Business.Global.Client.Services;

public interface IFtHashids : IHashids
{
	string EncodeString(string value);
}
