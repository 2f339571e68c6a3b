/*
 * Empty model for the create-book screen; it holds no state.
 */
using UnityEngine;

class CreateBookModel : BaseModel
{
	/**
	 * 新建书本界面
	 */ 
	public CreateBookModel()
	{
	}//
}//CreateBookModel
