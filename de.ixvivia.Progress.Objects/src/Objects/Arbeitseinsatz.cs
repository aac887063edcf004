/*
 * Keeps a work assignment's start, end and duration in step. Separate date and time-of-day parts
 * are combined into full timestamps, and whichever of start, end or hours is missing is recomputed
 * from the other two. The change handlers share the updateOngoing flag, so a handler called while
 * another holds it returns at once. The date and time handlers build the timestamp under the flag,
 * release it, then call BeginnChanged or EndeChanged, which split the timestamp back, recompute,
 * and refresh the linked Aufgabe. Beginnen and Beenden stamp the current time, returning a message
 * when they refuse and null on success.
 */
using System;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.Abstract;

namespace de.ixvivia.Progress.Objects.Objects
{
    public class Arbeitseinsatz : ArbeitseinsatzBase, IArbeitseinsatz
    {
        /// <summary>
        /// The Aufgabe is read before base.DeleteInDatabase so that the same reference can be
        /// refreshed, recalculated and saved afterwards. Each step is skipped when there is none.
        /// </summary>
        public override void DeleteInDatabase() {
            Aufgabe aufgabe = Aufgabe;
            base.DeleteInDatabase();

            aufgabe?.Refresh();
            aufgabe?.Update();
            aufgabe?.WriteToDatabase(true);
        }

        /// <summary>
        /// Re-entrancy guard shared by every change handler. It is true only while one of them is
        /// writing dependent properties.
        /// </summary>
        private bool updateOngoing;

        #region Verlinktene Änderungen
        /// <summary>
        /// The flag is cleared before BeginnChanged runs, because that method returns immediately
        /// while the flag is set. If there is no end date yet, the start date is copied to it, so
        /// the end defaults to the same day.
        /// </summary>
        public void BeginnDatumChanged(DateTime? previousValue, DateTime? newValue) {
            if (updateOngoing)
                return;
            updateOngoing = true;
            try {
                setBeginn();
            } finally {
                updateOngoing = false;
            }
            BeginnChanged(null, null);
            if (EndeDatum == null) {
                EndeDatum = BeginnDatum;
            }
        }

        public void BeginnUhrzeitChanged(TimeSpan? previousValue, TimeSpan? newValue) {
            if (updateOngoing)
                return;
            updateOngoing = true;
            try {
                setBeginn();
            } finally {
                updateOngoing = false;
            }
            BeginnChanged(null, null);
        }

        /// <summary>
        /// Splits Beginn into its midnight date and its time of day, e.g. 08:30 on a day gives that
        /// day's date plus 08:30. An existing Ende takes priority, so the hours are recomputed;
        /// only when there is no Ende do the hours move the end. Aufgabe.Update runs in finally,
        /// even when nothing changed.
        /// </summary>
        public void BeginnChanged(DateTime? previousValue, DateTime? newValue) {
            if (updateOngoing)
                return;
            updateOngoing = true;
            try {
                if (Beginn != null) {
                    BeginnDatum = Beginn?.Date;
                    BeginnUhrzeit = Beginn - Beginn?.Date;
                }

                if (Beginn == null) {
                    // Nichts tun
                } else if (Ende != null) {
                    updateDauerInStunden();
                } else if (DauerInStunden != null) {
                    updateEnde();
                }
            } finally {
                Aufgabe?.Update();
                updateOngoing = false;
            }
        }

        public void EndeDatumChanged(DateTime? previousValue, DateTime? newValue) {
            if (updateOngoing)
                return;
            updateOngoing = true;
            try {
                setEnde();
            } finally {
                updateOngoing = false;
            }
            EndeChanged(null, null);
            if (BeginnDatum == null) {
                BeginnDatum = EndeDatum;
            }
        }

        public void EndeUhrzeitChanged(TimeSpan? previousValue, TimeSpan? newValue) {
            if (updateOngoing)
                return;
            updateOngoing = true;
            try {
                setEnde();
            } finally {
                updateOngoing = false;
            }
            EndeChanged(null, null);
        }

        /// <summary>
        /// Mirror of BeginnChanged. When there is an Ende but no Beginn, the start is derived
        /// backwards from the hours.
        /// </summary>
        public void EndeChanged(DateTime? previousValue, DateTime? newValue) {
            if (updateOngoing)
                return;
            updateOngoing = true;
            try {
                if (Ende != null) {
                    EndeDatum = Ende?.Date;
                    EndeUhrzeit = Ende - Ende?.Date;
                }

                if (Ende == null) {
                    // Nichts tun
                } else if (Beginn != null) {
                    updateDauerInStunden();
                } else if(DauerInStunden != null) {
                    updateBeginn();
                }
            } finally {
                Aufgabe?.Update();
                updateOngoing = false;
            }
        }

        /// <summary>
        /// A cleared value is recalculated from Beginn and Ende when both exist; otherwise it stays
        /// empty. When there is a start, the end is moved. The start is moved only when there is
        /// none.
        /// </summary>
        public void DauerInStundenChanged(decimal? previousValue, decimal? newValue) {
            if (updateOngoing)
                return;
            updateOngoing = true;
            try {
                if (DauerInStunden == null) {
                    // Fall kann nur eintreten, wenn des Benutzer den Wert löscht:
                    updateDauerInStunden();
                    return;
                }

                // Ohne Beginn und Ende ist nichts zu tun:
                if (Beginn == null &&
                    Ende == null) {
                    return;
                }

                if (Beginn == null) {
                    updateBeginn();
                } else {
                    // Else-Case: Beginn != null:
                    updateEnde();
                }
            } finally {
                Aufgabe?.Update();
                updateOngoing = false;
            }
        }
        #endregion

        /// <summary>
        /// Assigns the own Mitarbeiter when none is set, even if the call is then refused because
        /// Beginn already has a value.
        /// </summary>
        public override string Beginnen(IObjectAdministration admin) {
            if(Mitarbeiter == null) {
                Mitarbeiter = de.ixvivia.Charis.Objects.Abstract.Object.OwnObject<Mitarbeiter>();
            }

            // Wurde bereits ein anderes Mal begonnen?
            if (Beginn.HasValue)
                return "Einsatz ist bereits begonnen.";

            Beginn = DateTime.Now;
            return null;
        }

        /// <summary>
        /// Only the Mitarbeiter recorded on the assignment may end it. object.Equals also treats
        /// two nulls as equal.
        /// </summary>
        public override string Beenden(IObjectAdministration admin) {
            // Einsatz eines anderen Mitarbeiters stoppen?
            Mitarbeiter me = de.ixvivia.Charis.Objects.Abstract.Object.OwnObject<Mitarbeiter>();
            if (!object.Equals(Mitarbeiter, me))
                return "Einsatz wurde von einem anderen Mitarbeiter begonnen.";

            // Ende des Einsatzes ist bereits gesetzt
            if (Ende.HasValue)
                return "Einsatz ist bereits beendet.";

            Ende = DateTime.Now;
            return null;
        }

        #region Hilfsroutinen Setzen der Werte
        /// <summary>
        /// Both parts must be present; a missing part clears the whole timestamp.
        /// </summary>
        private void setBeginn() {
            Beginn = (BeginnDatum != null && BeginnUhrzeit != null) ? BeginnDatum + BeginnUhrzeit : null;
        }

        private void setEnde() {
            Ende = (EndeDatum != null && EndeUhrzeit != null) ? EndeDatum + EndeUhrzeit : null;
        }

        private void updateBeginn() {
            if (Ende == null || DauerInStunden == null) {
                return;
            }
            // DauerInStunden ist eine Anpassung eines berechneten Wertes:
            Beginn = Ende.Value.AddHours((double)-DauerInStunden.Value);
            BeginnDatum = Beginn?.Date;
            BeginnUhrzeit = Beginn - Beginn?.Date;
        }

        private void updateEnde() {
            if (Beginn == null || DauerInStunden == null) {
                return;
            }
            // DauerInStunden ist eine Anpassung eines berechneten Wertes:
            Ende = Beginn.Value.AddHours((double)DauerInStunden.Value);
            EndeDatum = Ende?.Date;
            EndeUhrzeit = Ende - Ende?.Date;
        }

        private void updateDauerInStunden() {
            if (Beginn == null || Ende == null) {
                return;
            }
            // TotalHours keeps fractions, e.g. 08:30 to 17:15 gives 8.75.
            DauerInStunden = (decimal)(Ende - Beginn)?.TotalHours;
        }

        #endregion Hilfsroutinen Setzen der Werte
    }
}
