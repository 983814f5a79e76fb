namespace Tormevo.DataGridSearchGost
{
    /// <summary>
    /// Делегат обработка клика - выбрать всё.
    /// </summary>
    public delegate void SelectAllButtonClickHandler(object sender, SearchEventArgs e);



    /// <summary>
    /// Делегат - на клике по кнопке выбрать
    /// </summary>
    public delegate void SelectButtonClickHandler(object sender, SearchEventArgs e);



}
