using System;

namespace IxroVo
{
	#region BelongingsRecordManaged
	/// <summary>
	/// One receiver ("belonging") as the engine reports it from a scan or a probe, and as a
	/// connection asks for it.
	/// </summary>
	public sealed class BelongingsRecordManaged
	{
		#region Public Methods
		/// <summary>
		/// m_Version packs "major.minor.build" as major &lt;&lt; 24 | minor &lt;&lt; 16 | build, so
		/// 2.1.5 is 0x02010005 and IsVersionLessThan(2, 2) holds for it.
		/// </summary>
		public bool IsVersionLessThan(int major, int minor)
		{
			return (m_Version >> 16) < (uint)((major << 8) | minor);
		}
		public bool IsVersionGreaterThan_EqualTo(int major, int minor)
		{
			return !IsVersionLessThan(major, minor);
		}
		#endregion

		#region Public Member
		public bool m_bValid;
		public uint m_SupportedFeatures;
		public uint m_WantedFeature;
		public string m_Name;
		public string m_DisplayVersionNumber;
		public string m_Password;
		public string m_Address;
		public string m_Options;
		public string m_OwnerID;
		public int m_Port;
		public int m_DeviceType;
		public BelongingsState m_DiscoveringState;
		public DiscoveryWay m_CommWay;
		public int m_Attr;
		public int m_UIDLength;
		public IntPtr m_UID;
		public int m_MACLength;
		public IntPtr m_MAC;
		public string jid;
		public string serverType;
		public bool xmppSupport;
		public int xfOptions;
		public uint wanIP;
		public ushort wanAuthPort;
		public ushort wanAudioPort;
		public ushort wanVideoPort;
		public IntPtr DomainHandle;
		public uint m_Version;
		#endregion
	}
	#endregion
}
