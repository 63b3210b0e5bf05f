/*
 * Parental authorization levels and the age check service, which checks a PIN and associates data
 * with one.
 */
using Dalrovik.Platform.Core;
 
namespace Dalrovik.Platform.AgeCheq
{
	public enum ParentAuthorization
	{
	    NotVerified = 0,
	    FullyVerified = 1,
	    PartiallyVerified = 2,
	    AllAllow = 3
	}

	public interface IAgeCheqService
	{ 
		ServiceResponse<AgeCheqResponseCode, AgeCheqInfo> Check(string ageCheqPIN);
		ServiceResponse<AgeCheqResponseCode> AssociateData(string data, string ageCheqPIN);
	}
}
