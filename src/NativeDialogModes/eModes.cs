/*
 * Declares the enum eModes, listing two dialog display modes.
 */
using UnityEngine;

namespace NativeDialogModes
{
	public enum eModes {WEBVIEW_DIALOG_MODE,FAST_APP_SWITCH_SHARE_DIALOG};
}
