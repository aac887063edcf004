using System.Xml.Serialization;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Tools;
using Newtonsoft.Json;

namespace de.ixvivia.Charis.Objects.Objects;

public class Service : ServiceBase, IService
{
  #region variables

  /// <summary>
  /// This default applies to new objects and whenever the wait time is cleared to null.
  /// </summary>
  public const int DefaultWaitTimeInSeconds = 30;
  public const int DefaultInitialWaitTimeInSeconds = 0;

  #endregion variables

  #region public overrides

  public override void InitializeNewObject()
  {
    base.InitializeNewObject();
    WaitTimeInSeconds = DefaultWaitTimeInSeconds;
  } // public override void InitializeNewObject()

  #endregion public overrides

  #region public methods

  public void NameChanged(string previousValue, string newValue)
  {
    updateTechnicalName(previousValue, newValue);
  } // public void NameChanged(string previousValue, string newValue)

  public void WaitTimeInSecondsChanged(int? previousValue, int? newValue)
  {
    // A cleared wait time falls back to 30 seconds. Any set value, including 0, is kept.
    if (WaitTimeInSeconds.HasValue) return;
    WaitTimeInSeconds = DefaultWaitTimeInSeconds;
  } // public void WaitTimeInSecondsChanged(int? previousValue, int? newValue)

  #endregion public methods

  #region private methods

  private void updateTechnicalName(string previousValue, string newValue)
  {
    // The technical name is derived from its current value together with the previous and new
    // Name.
    TechnicalName = TechnicalName.TechnicalName(previousValue, newValue);
  } // private void updateTechnicalName(string previousValue, string newValue)

  #endregion private methods

  #region constructors

  public Service()
    : base()
  {

  } // public Service()

  #endregion constructors

} // public class Service : ServiceBase, IService
