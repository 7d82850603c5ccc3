namespace IxroVo
{
	#region PMPlayerError
	/// <summary>
	/// The player's result codes; 0 is no error. NSSServer also returns 18, 22 and 27 as casts.
	/// The codes the engine names for a login are in Sys_PMErrCode.
	/// </summary>
	public enum PMPlayerError
	{
		PMPlayerErrorNoError = 0,
	}

	/// <summary>
	/// The engine's return codes as PMPlayerError values. The code fixes only PMP_RCODE_OK (0, what
	/// NSSServer.Login returns on success); the other values are picked here.
	/// </summary>
	public static class Sys_PMErrCode
	{
		public const PMPlayerError PMP_RCODE_OK = PMPlayerError.PMPlayerErrorNoError;
		public const PMPlayerError PMPLAYER_BelongingsWrongPassword = (PMPlayerError)3;
		// No receiver answers at the record's address and port.
		public const PMPlayerError PMPLAYER_BelongingsNotFound = (PMPlayerError)4;
	}
	#endregion

	#region Belongings
	/// <summary>
	/// A receiver's discovery state. Values picked; 2 is left free for the state RxRemoteDesktop casts.
	/// </summary>
	public enum BelongingsState
	{
		Belongings_State_Disconnected = 0,
		BS_DISCOVERED = 1,
		BS_OFFLINE = 3,
	}

	/// <summary>
	/// How a receiver was reached. Value picked.
	/// </summary>
	public enum DiscoveryWay
	{
		Belongings_DiscoveryWay_AnyCast = 0,
	}

	/// <summary>
	/// The service a connection asks of a receiver (m_WantedFeature, a uint). Value picked;
	/// NSSServer.Login asks for 128.
	/// </summary>
	public static class RequestOfBService
	{
		public const uint RequestSingleConnection = 1;
	}
	#endregion

	#region Domain and stream
	/// <summary>
	/// A live domain's login state, posted as "STATE" with the login's notification. Values picked.
	/// </summary>
	public enum PMDomainStatus
	{
		P_DOMAINSTATUS_DISCONNECTED = 0,
		P_DOMAINSTATUS_CONNECTING = 1,
		P_DOMAINSTATUS_CONNECTED = 2,
		P_DOMAINSTATUS_AUTHFAILED = 3,
	}

	/// <summary>
	/// A stream mode, sent as the int "Mode" of PM_PBC_CMD_Set_StreamMode (NSSServer sends 3 for a
	/// new video size). The code names no member.
	/// </summary>
	public enum PMStream_AttributeSet
	{
	}
	#endregion
}
