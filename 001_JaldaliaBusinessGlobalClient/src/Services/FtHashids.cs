using System.Text;
using HashidsNet;

namespace Jaldalia.Business.Global.Client.Services;

/// <summary>
/// Hashids that also encodes strings, as the hex of their UTF-8 bytes.
/// </summary>
public class FtHashids(string salt, int minHashLength) : Hashids(salt, minHashLength), IFtHashids
{
	public string EncodeString(string value)
	{
		return EncodeHex(Convert.ToHexString(Encoding.UTF8.GetBytes(value)));
	}
}
