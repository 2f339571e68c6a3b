	/// <summary>
	/// Empty model for the message dialog; it holds no state of its own.
	/// </summary>
	sealed class ModelConfirmModel : BaseModel
	{
		public ModelConfirmModel()
		{
		}
	}
