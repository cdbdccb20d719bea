/*
 * Enum of three project capabilities: Apple Pay, push notifications and iCloud.
 */
namespace UnityEditor.XCodeEditor
{
    public enum XCProjectSystemCapabilitiesType
    {
        XCProjectSystemCapabilitiesTypeApplePay,
        XCProjectSystemCapabilitiesTypeApplePush,
        XCProjectSystemCapabilitiesTypeAppleiCloud
    }
}
