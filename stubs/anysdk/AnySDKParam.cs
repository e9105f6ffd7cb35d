// Stand-in for the AnySDK Unity plugin's AnySDKParam (anysdk namespace): a parameter of callFuncWithParam.
// The game only names the type (an empty list is passed), so it holds nothing.
namespace anysdk
{
	public class AnySDKParam
	{
	}
}
