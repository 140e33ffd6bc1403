/// <summary>
/// Panel tabs for guns, armor, attachments and store; GunsTab is the default.
/// </summary>
public enum PanelType
	{
		GunsTab,
		ArmorTab,
		AttachmentsTab,
		StoreTab
	}
