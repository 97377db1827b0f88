/*
 * Reuses the size pair and Equals from LogicalSize and hides Clone so that it returns a
 * PhysicalSize; through a LogicalSize reference, the base Clone runs instead.
 */
namespace DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.Common.PanelInformationNS
{
	/// <summary>
	/// PhysicalSizeのデータを保持・動作を処理するクラス（X、Y、EqualsはLogicalSizeと同じ）
	/// </summary>
	public class PhysicalSize : LogicalSize
	{
		/// <summary>
		/// クローンを作成する。
		/// </summary>
		/// <returns>作成されたクローン</returns>
		public new PhysicalSize Clone()
		{
			PhysicalSize clone = new PhysicalSize();

			clone.X = X;
			clone.Y = Y;

			return clone;
		}
	}
}
