/*
 * Empty model for the reading-complete screen; it holds no state.
 */
using UnityEngine;

class CompleteReadingModel : BaseModel
{
	/**
	 * 阅读完成界面
	 */ 
	public CompleteReadingModel()
	{
	}//
}//CompleteReadingModel
