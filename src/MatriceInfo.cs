/*
 * Two plain data holders: one pairs an identifier with an nbX by nbY grid of Projecteur slots and
 * optional spacing values, the other stores an identifier, two floats and two counts.
 */
using UnityEngine;

public class MatrixInfo
{
	public int id;
	public int nbX;
	public int nbY;
	public Projecteur[,] positionProj;
	public float interDistX;
	public float interDistY;
	
	public bool nouveau;

	public MatrixInfo(int dimX,int dimY)
	{
		// Without an identifier, id stays -1, and both shorter constructors leave interDistX and
		// interDistY at 0.
		id=-1;
		nbX=dimX;
		nbY=dimY;
		positionProj = new Projecteur[nbX,nbY];
	}
	
	public MatrixInfo(int identif, int dimX,int dimY)
	{
		id=identif;
		nbX=dimX;
		nbY=dimY;
		positionProj = new Projecteur[nbX,nbY];
	}
	public MatrixInfo(int identif, int dimX,int dimY,float interX,float interY)
	{
		id=identif;
		nbX=dimX;
		nbY=dimY;
		interDistX = interX;
		interDistY = interY;
		positionProj = new Projecteur[nbX,nbY];
	}
}

public class tmpEcartMat
{
	public float xx,yy;
	public int nbX;
	public int nbY;
	public int id;

	public tmpEcartMat(int identif,float x,float y, int nx,int ny)
	{
		id=identif;
		xx = x;
		yy = y;
		nbX = nx;
		nbY = ny;
	}
}
