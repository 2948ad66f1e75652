/*
 * Declares the data operations on Pit records: fetch one by id, list with three string filters,
 * insert, update, delete, bulk insert or update from string arrays, and SetZaznaczony, whose
 * filters default to empty strings.
 */
using System;
using System.Collections.Generic;
using IxteRia.Model;

namespace IxteRia.Service
{
    public interface IPitService
    {
        Pit GetPit(int id);

        List<PitBrowser> GetListOfPits(String formularz, String rok, String stan);
        void UpdatePit(Pit data, params String[] pola);
        void InsertPit(Pit data);
        void DeletePit(int id);

        String InsertListOfPits(String[] lista);
        String UpdateListOfPits(String[] lista);
        string GetUPODruk(Pit pit);
        void SetZaznaczony(bool zazn, String formularz="", String rok="", String statusLokalny="");

        String[] GetPeselDataUPO(Pit pit);
    }
}
