/*
 * Entry buttons such as RaidBtn refresh their state through Reload.
 */
namespace EducationUI
{
	public interface IEntryButton
	{
		void Reload(EntryComboBox comboBox);
	}
}
