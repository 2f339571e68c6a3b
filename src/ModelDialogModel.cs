	/// <summary>
	/// Empty model for the yes/no dialog; it holds no state of its own.
	/// </summary>
	sealed class ModelDialogModel : BaseModel
	{
		public ModelDialogModel()
		{
		}
	}
