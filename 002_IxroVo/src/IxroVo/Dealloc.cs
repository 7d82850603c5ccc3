namespace IxroVo
{
	// The Dealloc the partial wrappers call from Dispose and their finalizers. A wrapper that
	// created its native object (Create*_Export) deletes it; one that was handed a pointer only drops it.
	public sealed partial class PMPlayerManaged
	{
		unsafe void Dealloc()
		{
			if (m_pPMPlayer != null)
				Module1.delete((void*)m_pPMPlayer, 8ul);
			m_pPMPlayer = null;
		}
	}

	public sealed partial class OperationManaged
	{
		unsafe void Dealloc()
		{
			m_pOperationExport = null;
		}
	}

	public sealed partial class NSInformViewManaged
	{
		unsafe void Dealloc()
		{
			m_InformView_Export = null;
		}
	}

	public sealed partial class NSInformWallManagerManaged
	{
		unsafe void Dealloc()
		{
			if (m_InformWallManager_Export != null)
				Module1.delete((void*)m_InformWallManager_Export, 8ul);
			m_InformWallManager_Export = null;
			m_InformWallWrapper = null;
		}
	}
}
