/*
 * Holds three Vector3 points and an integer, each behind a get/set property that stores or returns
 * the value without checks or computation.
 */
using UnityEngine;

public class Line
{
	private Vector3 source; // Starting point
	public Vector3 src
	{
		get{ return source; }
		set{ source = value; }
	}
	
	private Vector3 destination;
	public Vector3 dest
	{
		get{ return destination; }
		set{ destination = value; }
	}
	
	private Vector3 result;
	public Vector3 ret
	{
		get{ return result; }
		set{ result = value; }
	}
	
	private int id;
	public int ID
	{
		get{ return id; }
		set{ id = value; }
	}
}
