/*
 * Declares a controller contract that extends IController, so every implementation also exposes a
 * Messenger; its methods take view data, string filters or collections of PitListItemViewData.
 */
using System;
using Messengers;
using System.Collections.ObjectModel;
using System.Windows.Controls;

namespace IxteRia.ViewModel
{
    public interface IPitController: IController
    {
        PitSelectionViewData GetPitSelectionViewData(String formularzFilter, String rokFilter, String stanFilter);

        void PitSelectedForEdit(PitListItemViewData data, BaseViewModel daddy);
        /// <summary>
        /// EditPit takes the same BaseViewModel daddy as PitSelectedForEdit but a raw pit id
        /// instead of a list item.
        /// </summary>
        void EditPit(int pitId, BaseViewModel daddy);
        void UpdatePit(PitEditViewData data);
        void DeletePit(PitListItemViewData data);

        void UsunPity(ObservableCollection<PitListItemViewData> pits, Char sw);
        void DodajPity();

        void EksportujPity(ObservableCollection<PitListItemViewData> pits);
        void ImportujPity();

        /// <summary>
        /// daddy defaults to null here and in InfoDlg, so callers may omit it.
        /// </summary>
        void WyslijPity(PitSelectionViewData pits, BaseViewModel daddy = null);
        void SprPityBramkaT(ObservableCollection<PitListItemViewData> pits);
        void PodpiszPity(ObservableCollection<PitListItemViewData> pits);
        void OProgramie(String s);
        /// <summary>
        /// The filter parameters and their empty-string defaults match IPitService.SetZaznaczony,
        /// while OdznaczWszystkie below takes a collection instead.
        /// </summary>
        void ZaznaczWszystkie(bool zazn, String formularz = "", String rok = "", String statusLokalny = "");
        void OdznaczWszystkie(ObservableCollection<PitListItemViewData> pits);
        void DrukujUPO(ObservableCollection<PitListItemViewData> pits);
        void Archiwizuj(ObservableCollection<PitListItemViewData> pits);
        int WyslijPityBramkaT(ObservableCollection<PitListItemViewData> pits);
        int WyslijPityBramkaMF(ObservableCollection<PitListItemViewData> pits);
        void SprPityBramkaMF(ObservableCollection<PitListItemViewData> pits);
        void DrukujZbiorcze(ObservableCollection<PitListItemViewData> listaPits);
        /// <summary>
        /// Returns bool?, so callers must handle null as well as true and false; showButtonAnuluj
        /// defaults to false.
        /// </summary>
        bool? InfoDlg(String tekst, bool showButtonAnuluj = false, BaseViewModel daddy = null);

        void DrukujWykaz(object param);
    }
}
