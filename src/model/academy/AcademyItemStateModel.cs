namespace Brirerix.model.academy
{
	/// <summary>
	/// Информация о состоянии заданного товара на уровне игрока
	/// </summary>
	public class AcademyItemStateModel
	{
		/// <summary>
		/// id предмета/здания в академии
		/// </summary>
		public int ItemId;
		/// <summary>
		/// Текущий уровень
		/// </summary>
		public int Level;
	}
}
