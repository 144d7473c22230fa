namespace ZENVOVIK
{
	public class GenericProperty : ImageExtended
	{
		public string fullName;
		public string DescriptionText;
		public int price;
	}
}
