namespace ZENVOVIK
{
	public class CartoonImage2D : ImageExtended
	{
	}
}
