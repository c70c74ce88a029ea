using System;
using System.IO;
namespace NorbeVo
{
    [Serializable]
    public class IFCImportSet
    {
        [NonSerialized] protected DravaVo.StepModel Model;
        [NonSerialized] public DravaVo.StepDisplayOffset DisplayOffset;
        public string Uid { get; set; }         // unique Id
        public string IfcPath {get; set;}       // path to IFC file
        public string ConfigPath { get; set; }  // path to STEPServer.cfg file
        public string ProfilePath { get; set; } // path to STEP Server Profiles directory
        public string ProjectGuid { get; set; } // global Id of project node in IFC, to aid zoom-to-ifcproject

        [NonSerialized] protected bool failedLoadModel = false;

        public IFCImportSet() { }

        public static IFCImportSet FromModel(DravaVo.StepModel model)
        {
            // Each call makes a fresh Uid and keeps the given model, so GetModel returns it
            // without reloading.
            return new IFCImportSet
            {
                Uid = System.Guid.NewGuid().ToString(),
                ConfigPath = model.ConfigPath,
                ProfilePath = model.ProfilePath,
                IfcPath = model.IfcPath,
                ProjectGuid = model.Root().Child(0).Guid,
                Model = model
            };
        }

        public DravaVo.StepModel GetModel(IFCDocument doc)       // if doc not null, revert to file path in doc if we cannot find IFC file path from import
        {
            // The result is cached. A loaded model is reused, and a failure is remembered so the
            // load is not retried. Neither is serialized, so a reopened set tries again.
            if (Model == null && !failedLoadModel)
            {
                if (IfcPath == null || IfcPath.Length == 0)
                {
                    this.failedLoadModel = true;
                    return null;
                }

                DravaVo.StepModelArgs args = NorbeVo.ModelArgs();
                args.ModelPath = IfcPath;
                args.ConfigPath = ConfigPath;
                args.ProfilePath = ProfilePath;

                FileInfo fileInfo = new FileInfo(IfcPath);
                if (!fileInfo.Exists && doc != null && doc.Path != null && doc.Path.Length > 0)            // if model IFC doesn't exist now, use name from JT2GO file instead
                {
                    FileInfo jtFileInfo = new FileInfo(doc.Path);
                    if (jtFileInfo.Exists)
                    {
                        // Only the file name of IfcPath is kept and looked up in the saved
                        // document's folder. It is used only if it exists there; otherwise the
                        // stored path is tried.
                        FileInfo mapped = new FileInfo(jtFileInfo.DirectoryName + "\\" + fileInfo.Name);
                        if (mapped.Exists)
                        {
                            args.ModelPath = jtFileInfo.DirectoryName + "\\" + fileInfo.Name;
                        }
                    }
                }

                DravaVo.StepModel model = new DravaVo.StepModel();
                // A nonzero result counts as success.
                if (model.LoadModel(args) != 0)
                    Model = model;
                else this.failedLoadModel = true;
            }
            return Model;
        }

    }
}
