/*
 * Two enums with identical members valued 1 to 3. DATA is the type used for the status argument of
 * the event and its handler.
 */
#pragma warning disable 1591

namespace WisSensorNLibLib
{
    public enum __MIDL___MIDL_itf_WisSensorNLib_0262_0001
    {
        
        DATA_ENROLL = 1,
        
        DATA_VERIFY_CAPTURE = 2,
        
        DATA_IDENTIFY_CAPTURE = 3,
    }
    
    public enum DATA
    {
        
        DATA_ENROLL = 1,
        
        DATA_VERIFY_CAPTURE = 2,
        
        DATA_IDENTIFY_CAPTURE = 3,
    }
}
