/*
 * Stores one puzzle character with two integer positions and a visibility flag; the constructor
 * sets all four, and the plain getters and setters keep any value as given, negative indices
 * included.
 */
using UnityEngine;


public class ObjLetter
{
	private char c;
	private int index1;
	private int index2;
	private bool show;
	
	public ObjLetter(char c, int index1, int index2, bool show)
	{
				this.c = c;
				this.index1 = index1;
				this.index2 = index2;
				this.show = show;
	}
	
	public void setChar(char c)
	{
				this.c = c;
	}
	
	public char getChar()
	{
				return c;
	}
	
	public void setIndexAnswer1(int index1)
	{
				this.index1 = index1;
	}
	
	public int getIndexAnswer1()
	{
				return index1;
	}
	
	public void setIndexAnswer2(int index2)
	{
				this.index2 = index2;
	}
	
	public int getIndexAnswer2()
	{
				return index2;
	}
	
	public void setShow(bool show)
	{
				this.show = show;
	}
	
	public bool isShow()
	{
				return show;
	}

		

}
