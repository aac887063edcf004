/*
 * Declares the base class of LanguageReference on top of the generic Object type. Its constructor
 * creates the two reference holders that the properties depend on. It also adds a deep copy of
 * both references and a deep load that reads every value once and logs how long this took.
 */
using System;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Tools;

namespace de.ixvivia.DatabaseManager.Objects.Objects
{
    #region Base

    public abstract partial class LanguageReferenceBase : Charis.Objects.Abstract.Object
    {
        public override string DbTableName => @"LanguageReference";

        public int GetCompositionObjectsCount() { return 1; }

        /// <summary>
        /// Progress is reported before any copying. With a null source, both references are set to
        /// null.
        /// </summary>
        public virtual void DeepCopyFrom(LanguageReference source, ProgressObserver progressObserver = null)
        {
            progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());
            base.DeepCopyFrom(source);
            StartQuietMode();
            try
            {
                LanguageConfiguration = source?.LanguageConfiguration; 
                Language = source?.Language; 
            }
            finally
            {
                StopQuietMode();
            }
        }

        public override void DeepLoad()
        {
            var t0 = DateTime.Now;
            base.DeepLoad();
            StartQuietMode();
            try
            {
                // Reads each value once through its property and discards it, so these reads
                // happen while quiet mode is on.
                _ = Id.HasValue;
                _ = Loid.HasValue;
                _ = CreatedOn.HasValue;
                _ = UpdatedOn.HasValue;
                _ = SortKey.HasValue;
                _ = LanguageConfiguration;
                _ = Language;
            }
            finally
            {
                StopQuietMode();
                var method = System.Reflection.MethodBase.GetCurrentMethod();
                // This runs in finally, so the duration is logged even when loading throws.
                if (method != null) Charis.Conf.Tracing.Log.LogDuration(method, t0, ToString());
            }
        }
        
        protected LanguageReferenceBase()
        {
            // The holders are get-only properties, so the constructor is the only place they can
            // be created.
            v_LanguageConfiguration = new ReferenceByIdValue<LanguageConfiguration>(this, $@"LanguageConfiguration", false);
            v_Language = new ReferenceByIdValue<Language>(this, $@"Language", false);
        }
    }

    #endregion Base
}
