using System;
using System.Linq;
using System.IO;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using MathNet.Numerics.LinearAlgebra;
using MathNet.Numerics.LinearAlgebra.Factorization;
using MathNet.Numerics.LinearAlgebra.Double;
using System.Numerics;
using MathNet.Numerics;
using MathNet.Numerics.Statistics;
using System.Windows.Forms.DataVisualization.Charting;
using System.Drawing;



namespace LibraryRalmetec
{
    class add_on_function
    {
       //add_on_function() constructor
        public add_on_function()
        { 

        }
        //Compute_on_Npoints(double[] samples,int Nfft) create a double array with Nfft element
        //from preexistent samples.Useful to create array with desired length.
        //if samples length exceeds Nfft only the first Nfft input elements are copied into the final array else all input elements
        //are copied while the remaining part has zero values
        public double[] Compute_on_Npoints(double[] samples,int Nfft)
        {
            
            // A length larger than samples pads with zeros, and a smaller one truncates. A
            // negative Nfft throws.
            double[] window_array = new double[Nfft];

            if (samples.Length > Nfft)
            {
                for (int i = 0; i < Nfft; i++)
                {
                    window_array[i] = samples[i];

                }
             }
            else
            {
                for (int i = 0; i < samples.Length; i++)
                {
                    window_array[i] = samples[i];

                }


            }

            return window_array;
        }
        //Compute_on_Npoints(integer[] samples,int Nfft) create an integer array with Nfft element
        //from preexistent samples.Useful to create array with desired length.
        //if samples length exceeds Nfft only the first Nfft input elements are copied into the final array else all input elements
        //are copied while the remaining part has zero values
        public int[] Compute_on_Npoints(int[] samples, int Nfft)
        {

            int[] window_array = new int[Nfft];

            if (samples.Length > Nfft)
            {
                for (int i = 0; i < Nfft; i++)
                {
                    window_array[i] = samples[i];

                }
            }
            else
            {
                for (int i = 0; i < samples.Length; i++)
                {
                    window_array[i] = samples[i];

                }


            }

            return window_array;
        }
        //=======================================
        //Inversa di una matrice
        public Matrix<Complex> Inverse(Matrix<Complex> prova)
        {

            if (prova.RowCount == prova.ColumnCount)
            {
                if (prova.Determinant() == 0)
                {
                    // When the determinant is exactly zero the LU inverse is attempted. Otherwise
                    // the inverse comes from solving a thin QR of the transpose against the
                    // identity and transposing the result.
                    LU<Complex> ludecomp = prova.LU();
                    return ludecomp.Inverse();
                }
                else
                {
                    Matrix<Complex> Trasposta = prova.Transpose();
                    Matrix<Complex> inter = MathNet.Numerics.LinearAlgebra.Complex.DenseMatrix.CreateIdentity(prova.ColumnCount);
                    QR<Complex> QRdecomp = Trasposta.QR(QRMethod.Thin);
                    Matrix<Complex> inv = QRdecomp.Solve(inter).Transpose();
                    return inv;
                }
            }
            else
                return null;


        }
        //Pinv a modo mio
        public Matrix<Complex> PinvPast(Matrix<Complex> prova)
        {
            Svd<Complex> inter = prova.Svd();
            Vector<Complex> Sig = inter.S;
            Matrix<Complex> Mat1 = new MathNet.Numerics.LinearAlgebra.Complex.DenseMatrix(prova.RowCount, prova.ColumnCount);
            Matrix<Complex> U = inter.U;
            Matrix<Complex> VT = inter.VT;
            // Singular values below the round-off level of the largest one (machine epsilon of a
            // double times the size) do not count toward the rank.
            double eps = prova.ColumnCount * Sig[0].Magnitude * Precision.PositiveMachineEpsilon;
            int count = 0;
            for (int i = 0; i < (prova.RowCount); i++)
            {
                for (int j = 0; j < (prova.ColumnCount); j++)
                {

                    // Entries of S are placed on the diagonal by row index, so this assumes S has
                    // at least as many entries as there are rows.
                    if (j == i && Sig[i] != 0)
                        Mat1.At(i, j, 1 / Sig[i]);
                }

            }
            for (int i = 0; i < Sig.Count; i++)
            {
                if (Sig[i].Magnitude > eps)
                    count++;
            }


          
                Vector<Complex> vec = Mat1.Diagonal();
                MathNet.Numerics.LinearAlgebra.Complex.DiagonalMatrix Mat = new MathNet.Numerics.LinearAlgebra.Complex.DiagonalMatrix(count, count);
                for (int i = 0; i < count; i++)
                {
                    Mat[i, i] = vec[i];

                }

                if (count == 1)
                {
                    Complex scal = Mat[0, 0];
                    Matrix<Complex> Mat2 = ((VT.SubMatrix(0, count, 0, prova.ColumnCount)).ConjugateTranspose()) * ((U.SubMatrix(0, prova.RowCount, 0, count)).ConjugateTranspose()) * scal;
                    return Mat2;
                 }
                else
                {
                    Matrix<Complex> Mat2 = ((VT.SubMatrix(0, count, 0, prova.ColumnCount)).ConjugateTranspose()) * Mat * ((U.SubMatrix(0, prova.RowCount, 0, count)).ConjugateTranspose());
                    return Mat2;
                }

                    
               

             
        }
        //Compute_Max_correlation_peak()
        //idy: vector containing not silent channels'ids
        //crosscorrfolder: path where correlation functions are stored
        //name: name of the experiment
        //nchNS: number of not silent channels
        //L: (float) maximum lag where we can recover the max of the intercorrelation function (in bin)
        //max_range_to_look_for_correlation: (integer) limit the range to look for maximum(in bin)
        //flag: integer, with values:
        //  -0 only collects maximum peak value of intercorrelation function coupling matrices   
        //  -1 collects the maximum peak value of intercorrelation function(peak value)
        //  -2 collects lag time(in bin times) corresponding to the maximum intercorrelation peak that has a positive lag time with respect to
        //     the time 0
        //bin: time in seconds of the bin time
        public double[] Compute_Max_correlation_peak(int[] idy, string crosscorrfolder, string name, int nchNS, float L, int max_range_to_look_for_correlation, int flag, double bin)
        {
            bin = System.Math.Round(bin,2);
            // L is rounded half up to a whole bin count; each correlation block in the file is
            // then read as exactly 2L+1 values, with index L standing for zero lag. Example: L =
            // 49.6 gives 50, so 101 lines per block.
            L = (float)(System.Math.Truncate(L+0.5));
            //Instantiate a vector containing the max intercorrelation element and reserve memory space for it
            double[] vett = new double[nchNS*nchNS];
            double[] corr = new double[(int)(2*L+1)];
            double max = 0;
            int lag_max = 0;

            // =====================
           // Riproduzione della parte di codice di connectivity matrix  inclusa in compute max-corr
            // =====================
        
            //ap è la label associata ad indx.note indx <= idy
            
             //Per ogni r_xxx.txt nella cartella 
            for (int ap = 0; ap < nchNS; ap++)
            {
                // Apri il file
                FileStream inputf = new FileStream(crosscorrfolder+"/r"+name+"_"+idy[ap]+".txt",FileMode.Open);
                StreamReader sr = new StreamReader(inputf);

                try
                {
                // Only the upper triangle (bp >= ap) is read from channel ap's file, and each
                // result is mirrored into both [ap,bp] and [bp,ap]. File r<name>_<idy[ap]>.txt
                // must therefore hold its blocks in order for partners ap..nchNS-1, each block
                // preceded by one line that is skipped.
                for (int bp = ap; bp < nchNS; bp++)
                {
                   // max and lag_max restart at 0 for every pair, so a pair whose correlation
                   // values in the search window are all zero or negative keeps a peak of 0 and a
                   // lag before zero lag, which marks it as having no peak.
                   max = 0;
                   lag_max = 0;
                    sr.ReadLine();
                for (int i = 0; i < 2 * L + 1; i++)
                {
                    corr[i] = double.Parse(sr.ReadLine());


                    if (flag == 0)
                    {

                        // The search window is strict on both sides: with L = 50 and max_range =
                        // 10, only indices 41..59 are examined, so the lag range is -9..+9 bins.
                        if (i > L - max_range_to_look_for_correlation && i < L + max_range_to_look_for_correlation)
                        {
                            if (corr[i] > max)
                            {
                                max = corr[i];
                                lag_max = i;


                            }

                        }

                    }
                    if (flag == 1)
                    {

                        if (i > L - max_range_to_look_for_correlation && i < L + max_range_to_look_for_correlation)
                        {
                            if (corr[i] > max)
                            {
                                max = corr[i];
                                lag_max = i;


                            }

                        }

                    }
                    if (flag == 2)
                    {

                        if (i > L - max_range_to_look_for_correlation && i < L + max_range_to_look_for_correlation)
                        {
                            if (corr[i] > max  )
                            {

                                max = corr[i];
                                lag_max = i;

                            }

                        }

                    }

                }

                //se il massimo trovato su ciascuna cross-correlation function è il valore corrente salva il valore corrente 

               

                if (ap != bp)
                {
                        if (flag == 2)
                        {
                            // The delay is stored only when the peak lies at zero or positive lag.
                            // It is converted to seconds: lag_max 53, L 50 and bin 0.01 give 0.03.
                            // Peaks at negative lag are stored as -1, the same marker written for
                            // silent channels.
                            if (lag_max >= L)
                            {
                                vett[nchNS*ap+bp] = (lag_max - L)*bin;
                                vett[nchNS * bp + ap] = (lag_max - L)*bin;
                            }
                            else
                            {
                                vett[nchNS * ap + bp] = -1;
                                vett[nchNS * bp + ap] = -1;

                            }
                        }

                    else if (flag == 0)

                    {
                        // The direction comes from the lag of the peak found in the searched
                        // window. A peak at or after zero lag is stored as ap->bp, and one before
                        // zero lag as bp->ap. The opposite entry is set to 0, so the directed
                        // matrix keeps at most one direction per pair.
                        if (!(lag_max < L))
                        {
                            vett[nchNS*ap + bp] = max;
                            vett[nchNS*bp+ap]=0;
                        }
                        else
                        {
                            vett[nchNS*bp + ap] = max;
                            vett[nchNS*ap+bp] = 0;
                        }
                    }
                    else
                    {
                        vett[nchNS*ap + bp] = max;
                        vett[nchNS *bp + ap] = max;
                    }

                }
                else
                {

                    // Self-pairs are always 0 in every flag mode, so the diagonal never counts as
                    // a link.
                    vett[nchNS * ap + bp] = 0;
                    vett[nchNS * bp + ap] = 0;
                   
                }
                   
                
                
                
                   

                }
                }
                finally
                {

                // The reader is disposed before the stream is closed, also when parsing throws.
                sr.Dispose();
                inputf.Close();
                }




            }
            // =====================
            // FINE RIPRODUZIONE CONNECTIVITY MATRIX
            // =====================


            return vett;
            

        }
       //Connectivity_Matrix() writes to file the directed connectivity matrix, the symmetric connectivity matrix
        // and the delay matrix

        public void Connectivity_Matrix(int[] idy, string crosscorrfolder,string name,int nchNS, float L, int numchannels,string Method,int[] nonsilent,int max_range,double bin)
        {
            

            //directed matrix definition
            FileStream inputfile_directed = new FileStream(Directory.GetParent(crosscorrfolder) + "\\" +Method +"_CM_Directed.txt", FileMode.Create);
            StreamWriter wrfile_directed = new StreamWriter(inputfile_directed);


            //compute max values matrix
           double[] vett = Compute_Max_correlation_peak(idy, crosscorrfolder, name, nchNS, L, max_range,0,bin);
            
            
                

                 //Scrivi su file i valori trovati
              FileStream inputfile_Conn_Mat = new FileStream(Directory.GetParent(crosscorrfolder) + "\\"+Method+ "_CM_Symmetric.txt", FileMode.Create);
                StreamWriter wrfile = new StreamWriter(inputfile_Conn_Mat);
                double[] symm = Compute_Max_correlation_peak(idy, crosscorrfolder, name, nchNS, L, max_range, 1, bin);
           //Delay_file definition
            FileStream inputfile_dealy_matrix = new FileStream(Directory.GetParent(crosscorrfolder) + "\\"+ Method+ "Delay_Matrix.txt", FileMode.Create);
            StreamWriter wrfile_delay_matrix = new StreamWriter(inputfile_dealy_matrix);
                double[] inter = Compute_Max_correlation_peak(idy, crosscorrfolder, name, nchNS, L, max_range,2,bin );
            





            // Rows and columns cover every channel 0..numchannels-1. A non-silent channel maps to
            // its position in nonsilent through find(), so nonsilent must list channels in the
            // same order as idy. Silent channels get 0 in the weight matrices and -1 in the delay
            // matrix.
            for (int ap = 0; ap < numchannels; ap++)
            {
                if (contains(nonsilent, ap))
                {
                    for (int bp = 0; bp < numchannels; bp++)
                    {
                        if (contains(nonsilent, bp))
                        {
                            //scrivi valori su file aggiungi \t tra i vari valori
                            wrfile_directed.Write((vett[find(nonsilent, ap) * nchNS + find(nonsilent, bp)] + "\t").Replace(",", "."));

                            wrfile.Write((symm[find(nonsilent, ap) * nchNS + find(nonsilent, bp)] + "\t").Replace(",", "."));
                            wrfile_delay_matrix.Write((inter[find(nonsilent, ap) * nchNS + find(nonsilent, bp)] + "\t").Replace(",", "."));
                        }
                        else
                        {
                            wrfile_directed.Write((0 + "\t"));
                            wrfile.Write((0 + "\t"));
                            wrfile_delay_matrix.Write((-1 + "\t"));
                        }
                      }
                }
                else
                {
                    for (int bp = 0; bp < numchannels; bp++)
                    {
                        //scrivi valori su file aggiungi \t tra i vari valori
                        wrfile_directed.Write((0 + "\t"));
                        wrfile.Write((0 + "\t"));
                        wrfile_delay_matrix.Write((-1 + "\t"));
                    }
                }
                    //vai capo su file
                    wrfile_directed.WriteLine();
                    wrfile.WriteLine();
                    wrfile_delay_matrix.WriteLine();
                }
                //Chiudo file
                wrfile_directed.Dispose(); 
                inputfile_directed.Close();
                wrfile.Dispose();
                inputfile_Conn_Mat.Close();
                wrfile_delay_matrix.Dispose();
                inputfile_dealy_matrix.Close();
                
                



              }
        //trova il valore key in  vec
        public bool contains(int[] vec, int key)
        {
            for (int j = 0; j < vec.Length; j++)
            {
                if (vec[j] == key) return true;

            }
            return false;
        }
        //ritorna l'indice di vec in cui key viene trovato
        // trova la prima occorrenza
        //se non lo trova torna -1
        public int find(int[] vec, int key)
        {
            for (int i = 0; i < vec.Length; i++)
            {
                if (vec[i] == key) return i;

            }
            return -1;
        }
        //ritorna l'indice di vec in cui key viene trovato
        // trova la prima occorrenza
        //se non lo trova torna -1
        public int find(double [] vec, double key)
        {
            for (int i = 0; i < vec.Length; i++)
            {
                if (vec[i] == key) return i;

            }
            return -1;
        }
        //Connectivity_Matrix() writes to file the directed connectivity matrix, the thresholded connectivity matrix,
        // the symmetric connectivity matrix and the delay matrix
        public void Connectivity_Matrix(int[] idy, string crosscorrfolder, string name, int nchNS, float L, int numchannels, string Method, int[] nonsilent,double n_dev, int max_range,double bin)
        {
  
           


            //directed matrix definition
            FileStream inputfile_directed = new FileStream(Directory.GetParent(crosscorrfolder) + "\\" +Method + "_CM_Directed.txt", FileMode.Create);
            StreamWriter wrfile_directed = new StreamWriter(inputfile_directed);

            //compute max values matrix
                        
            double[] vett = Compute_Max_correlation_peak(idy, crosscorrfolder, name, nchNS, L, max_range, 0,bin);
                        
            // n_dev is formatted with the current culture into the file name, for example
            // "TCM_n=1.5.txt".
            FileStream inputfile_Conn_Mat_count = new FileStream(Directory.GetParent(crosscorrfolder) + "\\"+Method + "_TCM_n=" + n_dev + ".txt", FileMode.Create);
            StreamWriter wrfile_count = new StreamWriter(inputfile_Conn_Mat_count);

            double[] vett_c = new double[vett.Length];
          // The threshold is computed only over nonzero entries, so absent links do not lower the
          // mean. Example: values 0.2, 0.4, 0.6 with n_dev 1 give a threshold of 0.4 + 0.2 = 0.6.
          // If no entry is nonzero, Mean and StandardDeviation get an empty array.
          double[] vettm = nonzeros(vett);
          double threshold = Statistics.Mean(vettm) + n_dev * Statistics.StandardDeviation(vettm);



            for (int ap = 0; ap < vett.Length; ap++)
            {
                vett_c[ap] = vett[ap];
                // Values equal to the threshold are kept, and only strictly smaller ones are
                // zeroed.
                if (vett_c[ap] < threshold) vett_c[ap] = 0;
            }
         

                //Scrivi su file i valori trovati
            FileStream inputfile_Conn_Mat = new FileStream(Directory.GetParent(crosscorrfolder) + "\\" + Method + "_CM_Symmetric.txt", FileMode.Create);
                StreamWriter wrfile = new StreamWriter(inputfile_Conn_Mat);

            double[] symm = Compute_Max_correlation_peak(idy, crosscorrfolder, name, nchNS, L, max_range, 1, bin);



            //Delay_file definition
            FileStream inputfile_dealy_matrix = new FileStream(Directory.GetParent(crosscorrfolder) + "\\" +Method + "Delay_Matrix.txt", FileMode.Create);
            StreamWriter wrfile_delay_matrix = new StreamWriter(inputfile_dealy_matrix);

            double[] inter = Compute_Max_correlation_peak(idy, crosscorrfolder, name, nchNS, L, max_range,2,bin);



            for (int ap = 0; ap < numchannels; ap++)
            {
                if (contains(nonsilent, ap))
                {
                    for (int bp = 0; bp < numchannels; bp++)
                    {
                        if (contains(nonsilent, bp))
                        {
                            //scrivi valori su file modificato
                            wrfile_directed.Write((vett[find(nonsilent, ap) * nchNS + find(nonsilent, bp)] + "\t").Replace(",", "."));
                            wrfile_count.Write((vett_c[find(nonsilent, ap) * nchNS + find(nonsilent, bp)] + "\t").Replace(",", "."));
                            wrfile.Write((symm[find(nonsilent, ap) * nchNS + find(nonsilent, bp)] + "\t").Replace(",", "."));
                            wrfile_delay_matrix.Write((inter[find(nonsilent, ap) * nchNS + find(nonsilent, bp)] + "\t").Replace(",", "."));
                        }
                        else
                        {
                            wrfile_directed.Write((0 + "\t"));
                            wrfile_count.Write((0 + "\t"));
                            wrfile.Write((0 + "\t"));
                            wrfile_delay_matrix.Write((-1 + "\t"));
                        }
                    }
                }
                else
                {
                    for (int bp = 0; bp < numchannels; bp++)
                    {
                        //scrivi valori su file aggiungi \t tra i vari valori
                        wrfile_directed.Write((0 + "\t"));
                        wrfile_count.Write((0 + "\t"));
                        wrfile.Write((0 + "\t"));
                        wrfile_delay_matrix.Write((-1 + "\t"));
                    }
                }
                    //vai capo su file
                    wrfile_directed.WriteLine();
                    wrfile_count.WriteLine();
                    wrfile.WriteLine();
                    wrfile_delay_matrix.WriteLine();
               
               




            }
                //Chiudo file
                wrfile_directed.Dispose();
                inputfile_directed.Close();
                wrfile_count.Dispose();
                inputfile_Conn_Mat_count.Close();
                wrfile.Dispose();
                inputfile_Conn_Mat.Close();
                wrfile_delay_matrix.Dispose();
                inputfile_dealy_matrix.Close();
           



            }
        //Connectivity_Matrix() writes to file the directed connectivity matrix, the thresholded connectivity matrix,
        // the symmetric connectivity matrix and the delay matrix
        public void Connectivity_Matrix(int[] idy, string crosscorrfolder, string name, int nchNS, float L, int numchannels, int[] nonsilent, double n_dev, int max_range, double bin)
        {
            

            //directed matrix definition
            FileStream inputfile_directed = new FileStream(Directory.GetParent(crosscorrfolder) + "\\" +"CM_Directed.txt", FileMode.Create);
            StreamWriter wrfile_directed = new StreamWriter(inputfile_directed);

            //compute max values matrix
          double[] vett = Compute_Max_correlation_peak(idy, crosscorrfolder, name, nchNS, L, max_range, 0,bin);
           
            FileStream inputfile_Conn_Mat_count = new FileStream(Directory.GetParent(crosscorrfolder) + "\\" + "TCM_n=" + n_dev + ".txt", FileMode.Create);
            StreamWriter wrfile_count = new StreamWriter(inputfile_Conn_Mat_count);

            double[] vett_c = new double[vett.Length];
          double[] vettm = nonzeros(vett);
          double threshold = Statistics.Mean(vettm) + n_dev * Statistics.StandardDeviation(vettm);



            for (int ap = 0; ap < vett.Length; ap++)
            {
                vett_c[ap] = vett[ap];
                if (vett_c[ap] < threshold) vett_c[ap] = 0;
            }


            //Scrivi su file i valori trovati
            FileStream inputfile_Conn_Mat = new FileStream(Directory.GetParent(crosscorrfolder) + "\\" +"CM_Symmetric.txt", FileMode.Create);
                StreamWriter wrfile = new StreamWriter(inputfile_Conn_Mat);

            double[] symm = Compute_Max_correlation_peak(idy, crosscorrfolder, name, nchNS, L, max_range, 1, bin);
            


            //Delay_file definition
            FileStream inputfile_dealy_matrix = new FileStream(Directory.GetParent(crosscorrfolder) + "\\" +"Delay_Matrix.txt", FileMode.Create);
            StreamWriter wrfile_delay_matrix = new StreamWriter(inputfile_dealy_matrix);

            double[] inter = Compute_Max_correlation_peak(idy, crosscorrfolder, name, nchNS, L, max_range, 2, bin);



            for (int ap = 0; ap < numchannels; ap++)
            {
                if (contains(nonsilent, ap))
                {
                    for (int bp = 0; bp < numchannels; bp++)
                    {
                        if (contains(nonsilent, bp))
                        {
                            //scrivi valori su file modificato
                            wrfile_directed.Write((vett[find(nonsilent, ap) * nchNS + find(nonsilent, bp)] + "\t").Replace(",", "."));
                            wrfile_count.Write((vett_c[find(nonsilent, ap) * nchNS + find(nonsilent, bp)] + "\t").Replace(",", "."));
                            wrfile.Write((symm[find(nonsilent, ap) * nchNS + find(nonsilent, bp)] + "\t").Replace(",", "."));
                            wrfile_delay_matrix.Write((inter[find(nonsilent, ap) * nchNS + find(nonsilent, bp)] + "\t").Replace(",", "."));
                        }
                        else
                        {
                            wrfile_directed.Write((0 + "\t"));
                            wrfile_count.Write((0 + "\t"));
                            wrfile.Write((0 + "\t"));
                            wrfile_delay_matrix.Write((-1 + "\t"));
                        }
                    }
                }
                else
                {
                    for (int bp = 0; bp < numchannels; bp++)
                    {
                        //scrivi valori su file aggiungi \t tra i vari valori
                        wrfile_directed.Write((0 + "\t"));
                        wrfile_count.Write((0 + "\t"));
                        wrfile.Write((0 + "\t"));
                        wrfile_delay_matrix.Write((-1 + "\t"));
                    }
                }
                    //vai capo su file
                    wrfile_directed.WriteLine();
                    wrfile_count.WriteLine();
                    wrfile.WriteLine();
                    wrfile_delay_matrix.WriteLine();
                


            }
                //Chiudo file
                wrfile_directed.Dispose();
                inputfile_directed.Close();
                wrfile_count.Dispose();
                inputfile_Conn_Mat_count.Close();
                wrfile.Dispose();
                inputfile_Conn_Mat.Close();
                wrfile_delay_matrix.Dispose();
                inputfile_dealy_matrix.Close();
            



          }

        //Rimuove tutti gli zeri da vec
        public double[] nonzeros(double[] vec)
        {
            int count = 0;
            for (int j = 0; j < vec.Length; j++)
            {
                if (vec[j] != 0) count++;

            }

            double[] ret_vec = new double[count];
            count = 0;
            for (int j = 0; j < vec.Length; j++)
            {
                if (vec[j] != 0)
                {
                    ret_vec[count] = vec[j];
                    count++;
                }

            }
            return ret_vec;
        }
       //Rimuove il massimo da vec
        public double[] nonMAX(double[] vec)
        {
               int count = 0;
            double MAX = vec.Max();
           
            for (int j = 0; j < vec.Length; j++)
            {
                if (vec[j] != MAX) count++;

            }

            double[] ret_vec = new double[count];
            count = 0;
            for (int j = 0; j < vec.Length; j++)
            {
                if (vec[j] !=MAX)
                {
                    ret_vec[count] = vec[j];
                    count++;
                }

            }
            return ret_vec;
        }
        //Rimuove tutti i valori di vec che sono -1
        public int[] nonminusone(int[] vec)
        {
            int count = 0;
            for (int j = 0; j < vec.Length; j++)
            {
                if (vec[j] != -1) count++;

            }

            int[] ret_vec = new int[count];
            count = 0;
            for (int j = 0; j < vec.Length; j++)
            {
                if (vec[j] != -1)
                {
                    ret_vec[count] = vec[j];
                    count++;
                }

            }
            return ret_vec;
        }
        //Rimuove tutti gli zeri da vec
        public int[] nonzeros(int[] vec)
        {
            int count = 0;
            for (int j = 0; j < vec.Length; j++)
            {
                if (vec[j] != 0) count++;

            }

            int[] ret_vec = new int[count];
            count = 0;
            for (int j = 0; j < vec.Length; j++)
            {
                if (vec[j] != 0)
                {
                    ret_vec[count] = vec[j];
                    count++;
                }

            }
            return ret_vec;
        }
        //Trova la posizione del vettore che contiene il nome electrode_finename  all'interno di name_electrode_file
        public int electrode_find_file_position(string [] name_electrodes_file,string key)
        {
            for (int ap = 0; ap < name_electrodes_file.Length; ap++)
            {
                // The key is compared with the text after the last underscore, with the extension
                // removed. Example: "exp_12.txt" matches "12".
                if (Path.GetFileNameWithoutExtension(name_electrodes_file[ap].Substring(name_electrodes_file[ap].LastIndexOf("_") + 1)) == key) return ap;


            }
            return -1;
        }
        
        //calcola n-esimo indice della matrice  di dimensione size(equivalente di [x y z]=ind2sub(size,index),cioè i primi 3 elementi della notazione Matlab)
        //corrispondente al valore index-esimo (column major order) di una matrice con struttura fissata da size
        public int[] ind2sub(int[] size, int index)
        {
            int[] sub_index = new int[size.Length];
            int[] comp = new int[size.Length];
            for (int ap = 0; ap < size.Length; ap++)
            {
                int prod = 1;
                for (int bp = ap; bp < size.Length - 1; bp++)
                    prod = size[bp - ap] * prod;
                comp[size.Length - ap - 1] = prod;
                if (ap == 0)
                {
                    // The index is 1-based, as in Matlab. Each subscript is the remaining offset
                    // divided by the product of the sizes that precede that dimension. For size
                    // {3,4} and index 5: prod 3, giving sub {1,1}. The subscripts come back
                    // 0-based.
                    sub_index[size.Length - 1 - ap] = ((index-1)/ prod);
                }
                else
                {
                    int ind = index-1;
                        for (int bp = 0; bp < ap; bp++)
                            ind = ind - ((sub_index[size.Length - bp - 1]) * (comp[size.Length - bp - 1]));
                        sub_index[size.Length - 1 - ap] = (ind / prod);

                    }


            }
            return sub_index;
        }
        //[valore startinto data,end] is the equivalent of the Matlab notation  data(valore:end),data(valore:end)
        public int sum(float[] data,String extreme)
        {
            int num_stop = 0;
            // extreme uses the form "a:b", "a:end" or "a:end-k". "end-k" runs to index
            // Length-1-k inclusive, "b" runs to index b inclusive, and bare "end" runs to the last
            // element. Example: "2:end-1" on 10 values covers indices 2..8.
            if (extreme.Contains("end") && extreme.Substring(extreme.LastIndexOf("d")) != "d")
                            num_stop =data.Length- int.Parse(extreme.Substring(extreme.LastIndexOf("-")+1));
            else if (!(extreme.Contains("end")))
                 num_stop =int.Parse(extreme.Substring(extreme.LastIndexOf(":")+1))+1;
            else
                 num_stop = data.Length;
            // The start index is used directly as a 0-based index, so "a:" starts at element a,
            // not at a-1 as it would in Matlab.
            int num_start =int.Parse(extreme.Substring(0, extreme.LastIndexOf(":")));
            int s = 0;
            for (int ap = num_start; ap < num_stop; ap++)
            {
                if (data[ap] != 0)
                    s += (int)(data[ap]);
            }
            return s;
        }
        //[valore1 start into data,end1] and [valore2 start into data,end2] zero sum is the equivalent in Matlab notation
        //zeros(data(valore1:end1,data(valore2:end2))
        public int zero_sum(float[] data, String extreme)
        {
            int num_stop = 0;
            if (extreme.Contains("end") && extreme.Substring(extreme.LastIndexOf("d")) != "d")
                num_stop = data.Length - int.Parse(extreme.Substring(extreme.LastIndexOf("-") + 1));
            else if (!(extreme.Contains("end")))
                num_stop = int.Parse(extreme.Substring(extreme.LastIndexOf(":") + 1)) + 1;
            else
                num_stop = data.Length;
            int num_start = int.Parse(extreme.Substring(0, extreme.LastIndexOf(":")));
            int s = 0;
            for (int ap = num_start; ap < num_stop; ap++)
            {
                if (data[ap] == 0)
                    s += 1;
            }
            return s;
        }
        //[valore1 start into data1,end1] and [valore2 start into data2,end2] zero sum is the equivalent in Matlab notation
        //zeros(data1(valore1:end1,data2(valore2:end2))
        public int zero_sum_two_vectors(float[] data1, float[] data2, String extreme)
        {
            int minLength_vector;
            if (data1.Length > data2.Length) minLength_vector = data2.Length;
            else minLength_vector = data1.Length;
            int num_stop = 0;
            // The "end" forms are measured against the shorter vector, so all vectors stay in
            // range at the upper limit. An explicit numeric end can still go past the shorter
            // vector.
            if (extreme.Contains("end") && extreme.Substring(extreme.LastIndexOf("d")) != "d")
                num_stop = minLength_vector - int.Parse(extreme.Substring(extreme.LastIndexOf("-") + 1));
            else if (!(extreme.Contains("end")))
                num_stop = int.Parse(extreme.Substring(extreme.LastIndexOf(":") + 1)) + 1;
            else
                num_stop = minLength_vector;
            int num_start = int.Parse(extreme.Substring(0, extreme.LastIndexOf(":")));
            int s = 0;
            for (int ap = num_start; ap < num_stop; ap++)
            {
                if (data1[ap] == 0&&data2[ap]==0)
                    s += 1;
            }
            return s;
        }
        //[valore1 start into data,end1] and [valore2 start into data2,end2] sum is the equivalent in Matlab notation
        //zeros(data1(valore1:end1,data2(valore2:end2))
        public int sum_two_vectors(float[] data1, float[] data2, String extreme)
        {
            int minLength_vector;
            if (data1.Length > data2.Length) minLength_vector = data2.Length;
            else minLength_vector = data1.Length;
            int num_stop = 0;
            if (extreme.Contains("end") && extreme.Substring(extreme.LastIndexOf("d")) != "d")
                num_stop = minLength_vector - int.Parse(extreme.Substring(extreme.LastIndexOf("-") + 1));
            else if (!(extreme.Contains("end")))
                num_stop = int.Parse(extreme.Substring(extreme.LastIndexOf(":") + 1)) + 1;
            else
                num_stop = minLength_vector;
            int num_start = int.Parse(extreme.Substring(0, extreme.LastIndexOf(":")));
            int s = 0;
            for (int ap = num_start; ap < num_stop; ap++)
            {
                if (data1[ap] != 0 && data2[ap] != 0)
                    s += 1;
            }
            return s;
        }
        //[valore1 start into data,end1] and [valore2 start into data2,end2] sum is the equivalent in Matlab notation
        //zeros(data1(valore1:end1,data2(valore2:end2))
        public int sum_zero_first_one_second_vector(float[] data1, float[] data2, String extreme)
        {
            int minLength_vector;
            if (data1.Length > data2.Length) minLength_vector = data2.Length;
            else minLength_vector = data1.Length;
            int num_stop = 0;
            if (extreme.Contains("end") && extreme.Substring(extreme.LastIndexOf("d")) != "d")
                num_stop = minLength_vector - int.Parse(extreme.Substring(extreme.LastIndexOf("-") + 1));
            else if (!(extreme.Contains("end")))
                num_stop = int.Parse(extreme.Substring(extreme.LastIndexOf(":") + 1)) + 1;
            else
                num_stop = minLength_vector;
            int num_start = int.Parse(extreme.Substring(0, extreme.LastIndexOf(":")));
            int s = 0;
            for (int ap = num_start; ap < num_stop; ap++)
            {
                if (data1[ap] == 0 && data2[ap] != 0)
                    s += 1;
            }
            return s;
        }
        //[valore1 start into data,end1] and [valore2 start into data2,end2] sum is the equivalent in Matlab notation
        //zeros(data1(valore1:end1,data2(valore2:end2))
        public int sum_one_first_zero_second_vector(float[] data1, float[] data2, String extreme)
        {
            int minLength_vector;
            if (data1.Length > data2.Length) minLength_vector = data2.Length;
            else minLength_vector = data1.Length;
            int num_stop = 0;
            if (extreme.Contains("end") && extreme.Substring(extreme.LastIndexOf("d")) != "d")
                num_stop = minLength_vector - int.Parse(extreme.Substring(extreme.LastIndexOf("-") + 1));
            else if (!(extreme.Contains("end")))
                num_stop = int.Parse(extreme.Substring(extreme.LastIndexOf(":") + 1)) + 1;
            else
                num_stop = minLength_vector;
            int num_start = int.Parse(extreme.Substring(0, extreme.LastIndexOf(":")));
            int s = 0;
            for (int ap = num_start; ap < num_stop; ap++)
            {
                if (data1[ap] != 0 && data2[ap] == 0)
                    s += 1;
            }
            return s;
        }
        //conta il numero di occorrenze in cui tutti e tre i dati sono zeri
        public int sum_zero_first_zero_second_vector_zero_third_vector(float[] data1, float[] data2, float[] data3, String extreme)
        {
            int minLength_vector = 0;
            // This picks the shortest of the three lengths, which the "end" forms are measured
            // against.
            if (data1.Length < data2.Length)
            {
                if (data1.Length > data3.Length) minLength_vector = data3.Length;
                else minLength_vector = data1.Length;
            }
            else
            {
                if (data3.Length < data2.Length) minLength_vector = data3.Length;
                else minLength_vector = data2.Length;

            }
            int num_stop = 0;
            if (extreme.Contains("end") && extreme.Substring(extreme.LastIndexOf("d")) != "d")
                num_stop = minLength_vector - int.Parse(extreme.Substring(extreme.LastIndexOf("-") + 1));
            else if (!(extreme.Contains("end")))
                num_stop = int.Parse(extreme.Substring(extreme.LastIndexOf(":") + 1)) + 1;
            else
                num_stop = minLength_vector;

            int num_start = int.Parse(extreme.Substring(0, extreme.LastIndexOf(":")));
            int s = 0;
            for (int ap = num_start; ap < num_stop; ap++)
            {
                if (data1[ap] == 0 && data2[ap] == 0 && data3[ap] == 0)
                    s += 1;
            }
            return s;
        }
        //conta il numero di occorrenze in cui il primo dato è diverso da 0 e il secondo e il terzo sono 0
        public int sum_one_first_zero_second_vector_zero_third_vector(float[] data1, float[] data2, float[] data3, String extreme)
        {
            int minLength_vector = 0;
            if (data1.Length < data2.Length)
            {
                if (data1.Length > data3.Length) minLength_vector = data3.Length;
                else minLength_vector = data1.Length;
            }
            else
            {
                if (data3.Length < data2.Length) minLength_vector = data3.Length;
                else minLength_vector = data2.Length;

            }
            int num_stop = 0;
            if (extreme.Contains("end") && extreme.Substring(extreme.LastIndexOf("d")) != "d")
                num_stop = minLength_vector - int.Parse(extreme.Substring(extreme.LastIndexOf("-") + 1));
            else if (!(extreme.Contains("end")))
                num_stop = int.Parse(extreme.Substring(extreme.LastIndexOf(":") + 1)) + 1;
            else
                num_stop = minLength_vector;

            int num_start = int.Parse(extreme.Substring(0, extreme.LastIndexOf(":")));
            int s = 0;
            for (int ap = num_start; ap < num_stop; ap++)
            {
                if (data1[ap] != 0 && data2[ap] == 0 && data3[ap] == 0)
                    s += 1;
            }
            return s;
        }
        //conta il numero di occorrenze in cui il primo e il terzo dato sono 0 e il secondo è diverso da 0
        public int sum_zero_first_one_second_vector_zero_third_vector(float[] data1, float[] data2, float[] data3, String extreme)
        {
           
            int minLength_vector = 0;
            if (data1.Length < data2.Length)
            {
                if (data1.Length > data3.Length) minLength_vector = data3.Length;
                else minLength_vector = data1.Length;
            }
            else
            {
                if (data3.Length < data2.Length) minLength_vector = data3.Length;
                else minLength_vector = data2.Length;

            }
            int num_stop = 0;
            if (extreme.Contains("end") && extreme.Substring(extreme.LastIndexOf("d")) != "d")
                num_stop = minLength_vector - int.Parse(extreme.Substring(extreme.LastIndexOf("-") + 1));
            else if (!(extreme.Contains("end")))
                num_stop = int.Parse(extreme.Substring(extreme.LastIndexOf(":") + 1)) + 1;
            else
                num_stop = minLength_vector;
            int num_start = int.Parse(extreme.Substring(0, extreme.LastIndexOf(":")));
            int s = 0;
            for (int ap = num_start; ap < num_stop; ap++)
            {
                if (data1[ap] == 0 && data2[ap] != 0 && data3[ap] == 0)
                    s += 1;
            }
            return s;
        }
        //conta il numero di occorrenze in cui i primi due dati sono 0 e il terzo è diverso da 0
        public int sum_zero_first_zero_second_vector_one_third_vector(float[] data1, float[] data2, float[] data3, String extreme)
        {

            int minLength_vector = 0;
            if (data1.Length < data2.Length)
            {
                if (data1.Length > data3.Length) minLength_vector = data3.Length;
                else minLength_vector = data1.Length;
            }
            else
            {
                if (data3.Length < data2.Length) minLength_vector = data3.Length;
                else minLength_vector = data2.Length;

            }
            int num_stop = 0;
            if (extreme.Contains("end") && extreme.Substring(extreme.LastIndexOf("d")) != "d")
                num_stop = minLength_vector - int.Parse(extreme.Substring(extreme.LastIndexOf("-") + 1));
            else if (!(extreme.Contains("end")))
                num_stop = int.Parse(extreme.Substring(extreme.LastIndexOf(":") + 1)) + 1;
            else
                num_stop = minLength_vector;

            int num_start = int.Parse(extreme.Substring(0, extreme.LastIndexOf(":")));
            int s = 0;
            for (int ap = num_start; ap < num_stop; ap++)
            {
                if (data1[ap] == 0 && data2[ap] == 0 && data3[ap] != 0)
                    s += 1;
            }
            return s;
        }
        //conta il numero di occorrenze in cui i primi due dati sono diversi da 0 e il terzo è 0
        public int sum_one_first_one_second_vector_zero_third_vector(float[] data1, float[] data2, float[] data3, String extreme)
        {
            int minLength_vector = 0;
            if (data1.Length < data2.Length)
            {
                if (data1.Length > data3.Length) minLength_vector = data3.Length;
                else minLength_vector = data1.Length;
            }
            else
            {
                if (data3.Length < data2.Length) minLength_vector = data3.Length;
                else minLength_vector = data2.Length;

            }

            int num_stop = 0;
            if (extreme.Contains("end") && extreme.Substring(extreme.LastIndexOf("d")) != "d")
                num_stop = minLength_vector - int.Parse(extreme.Substring(extreme.LastIndexOf("-") + 1));
            else if (!(extreme.Contains("end")))
                num_stop = int.Parse(extreme.Substring(extreme.LastIndexOf(":") + 1)) + 1;
            else
                num_stop = minLength_vector;

            int num_start = int.Parse(extreme.Substring(0, extreme.LastIndexOf(":")));
            int s = 0;
            for (int ap = num_start; ap < num_stop; ap++)
            {
                if (data1[ap] != 0 && data2[ap] != 0 && data3[ap] == 0)
                    s += 1;
            }
            return s;
        }
        //conta il numero di occorrenze in cui il primo dato è 0 e il secondo e il terzo sono diversi da 0
        public int sum_zero_first_one_second_vector_one_third_vector(float[] data1, float[] data2, float[] data3, String extreme)
        {
            int minLength_vector = 0;
            if (data1.Length < data2.Length)
            {
                if (data1.Length > data3.Length) minLength_vector = data3.Length;
                else minLength_vector = data1.Length;
            }
            else
            {
                if (data3.Length < data2.Length) minLength_vector = data3.Length;
                else minLength_vector = data2.Length;

            }
            int num_stop = 0;
            if (extreme.Contains("end") && extreme.Substring(extreme.LastIndexOf("d")) != "d")
                num_stop = minLength_vector - int.Parse(extreme.Substring(extreme.LastIndexOf("-") + 1));
            else if (!(extreme.Contains("end")))
                num_stop = int.Parse(extreme.Substring(extreme.LastIndexOf(":") + 1)) + 1;
            else
                num_stop = minLength_vector;

            int num_start = int.Parse(extreme.Substring(0, extreme.LastIndexOf(":")));
            int s = 0;
            for (int ap = num_start; ap < num_stop; ap++)
            {
                if (data1[ap] == 0 && data2[ap] != 0 && data3[ap] != 0)
                    s += 1;
            }
            return s;
        }
        //conta il numero di occorrenze in cui il secondo dato è 0 e il primo e il terzo sono diversi da 0
        public int sum_one_first_zero_second_vector_one_third_vector(float[] data1, float[] data2, float[] data3, String extreme)
        {
            int minLength_vector = 0;
            if (data1.Length < data2.Length)
            {
                if (data1.Length > data3.Length) minLength_vector = data3.Length;
                else minLength_vector = data1.Length;
            }
            else
            {
                if (data3.Length < data2.Length) minLength_vector = data3.Length;
                else minLength_vector = data2.Length;

            }

            int num_stop = 0;
            if (extreme.Contains("end") && extreme.Substring(extreme.LastIndexOf("d")) != "d")
                num_stop = minLength_vector - int.Parse(extreme.Substring(extreme.LastIndexOf("-") + 1));
            else if (!(extreme.Contains("end")))
                num_stop = int.Parse(extreme.Substring(extreme.LastIndexOf(":") + 1)) + 1;
            else
                num_stop = minLength_vector;

            int num_start = int.Parse(extreme.Substring(0, extreme.LastIndexOf(":")));
            int s = 0;
            for (int ap = num_start; ap < num_stop; ap++)
            {
                if (data1[ap] != 0 && data2[ap] == 0 && data3[ap] != 0)
                    s += 1;
            }
            return s;
        }
        public int sum_one_first_one_second_vector_one_third_vector(float[] data1, float[] data2, float[] data3, String extreme)
        {
            int minLength_vector = 0;
            if (data1.Length < data2.Length)
            {
                if (data1.Length > data3.Length) minLength_vector = data3.Length;
                else minLength_vector = data1.Length;
            }
            else
            {
                if (data3.Length < data2.Length) minLength_vector = data3.Length;
                else minLength_vector = data2.Length;

            }
            int num_stop = 0;
            if (extreme.Contains("end") && extreme.Substring(extreme.LastIndexOf("d")) != "d")
                num_stop = minLength_vector - int.Parse(extreme.Substring(extreme.LastIndexOf("-") + 1));
            else if (!(extreme.Contains("end")))
                num_stop = int.Parse(extreme.Substring(extreme.LastIndexOf(":") + 1)) + 1;
            else
                num_stop = minLength_vector;

            int num_start = int.Parse(extreme.Substring(0, extreme.LastIndexOf(":")));
            int s = 0;
            for (int ap = num_start; ap < num_stop; ap++)
            {
                if (data1[ap] != 0 && data2[ap] != 0 && data3[ap] != 0)
                    s += 1;
            }
            return s;
        }

        public float[,] repmat_2D_input_1D(float[] P_x)
        {
            // Both rows receive the first two entries of P_x, so P_x must hold at least 2 values.
            float[,] pxy = new float[2,2];
            pxy[0,0]= P_x[0];
            pxy[0,1]=P_x[1];
            pxy[1,0]= P_x[0];
            pxy[1, 1]=P_x[1];
            return pxy;
        }
        public float[, ,] repmat_3D_input_1D(float[] P_x)
        {
            float[, ,] pxy = new float[2, 2,2];
            float[,] p_x_temp = repmat_2D_input_1D(P_x);
            pxy[0, 0,0] = p_x_temp[0, 0];
            pxy[0, 1,0] = p_x_temp[0, 1];
            pxy[1, 0,0] = p_x_temp[1, 0];
            pxy[1, 1,0] = p_x_temp[1, 1];
            pxy[0, 0,1] = p_x_temp[0, 0];
            pxy[0, 1,1] = p_x_temp[0, 1];
            pxy[1, 0,1] = p_x_temp[1, 0];
            pxy[1, 1,1] = p_x_temp[1, 1];
            return pxy;
        }
        public float[,,] repmat_3D_input_2D(float[] P_x)
        {
            float[,,] pxy = new float[2, 2, 2];
            float[,] p_x_temp = repmat_2D_input_1D(P_x);
            pxy[0, 0, 0] = p_x_temp[0, 0];
            pxy[0, 1, 0] = p_x_temp[0, 1];
            pxy[1, 0, 0] = p_x_temp[1, 0];
            pxy[1, 1, 0] = p_x_temp[1, 1];
            pxy[0, 0, 1] = p_x_temp[0, 0];
            pxy[0, 1, 1] = p_x_temp[0, 1];
            pxy[1, 0, 1] = p_x_temp[1, 0];
            pxy[1, 1, 1] = p_x_temp[1, 1];
            return pxy;
        }
        public float[, ,] repmat_3D_input_2D(float[,] P_x_y)
        {
            float[, ,] pxy = new float[2, 2, 2];
           
            pxy[0, 0, 0] = P_x_y[0,0];
            pxy[0, 1, 0] = P_x_y[0,1];
            pxy[1, 0, 0] = P_x_y[1,0];
            pxy[1, 1, 0] = P_x_y[1,1];
            pxy[0, 0, 1] = P_x_y[0,0];
            pxy[0, 1, 1] = P_x_y[0,1];
            pxy[1, 0, 1] = P_x_y[1,0];
            pxy[1, 1, 1] = P_x_y[1,1];
            return pxy;
        }
        public float[, ,] repmat_2_3D_input_2D(float[,] P_x_y)
        {
            float[, ,] pxy = new float[2, 2, 2];

            pxy[0, 0, 0] = P_x_y[0, 0];
            // Unlike repmat_3D_input_2D, this transposes the input into the first two dimensions
            // and copies it across the first index.
            pxy[0, 1, 0] = P_x_y[1, 0];
            pxy[1, 0, 0] = P_x_y[0, 0];
            pxy[1, 1, 0] = P_x_y[1, 0];
            pxy[0, 0, 1] = P_x_y[0, 1];
            pxy[0, 1, 1] = P_x_y[1, 1];
            pxy[1, 0, 1] = P_x_y[0, 1];
            pxy[1, 1, 1] = P_x_y[1, 1];
            return pxy;
        }
        //Function statistic_computing allow to estimate some network topology features normally returning the average value.
        //Input
        //adress:(string)path where the file is stored
        //TCM: thresholded connectivity matrix
        //numchannels number of channels
        //cc, pl, num_link, num_neur, degree are boolean. If true estimates cc, pl, num_link, num_neur, degree, otherwise not.
        public double[] statistic_computing(string address, SparseMatrix TCM, int numchannels, bool cc_selected, bool pl_selected, bool num_neur_selected, bool num_link_selected, bool degree_selected)
        {
            double[] functionals_value = new double[4];
            //preallocazione
            SparseMatrix CM = new SparseMatrix(numchannels, numchannels);
            SparseMatrix G1 = new SparseMatrix(numchannels, numchannels);
            //distinguishes between symmetric and directed connectivity matrix
            for (int i = 0; i < numchannels; i++)
            {
                for (int j = 0; j < numchannels; j++)
                {
                    // This first fill of CM is fully overwritten by the loop below, so CM ends up
                    // as the symmetrised binary adjacency matrix: 2 where links go both ways, 1
                    // where only one does.
                    CM[j, i] = TCM[i, j] + TCM[j, i];
                    if (TCM[i, j] != 0) G1[i, j] = 1;
                }
            }
            for (int i = 0; i < numchannels; i++)
            {
                for (int j = 0; j < numchannels; j++)
                {
                    CM[j, i] = G1[i, j] + G1[j, i];
                }
            }
            if (cc_selected == true)
            {
                Vector<double> k1 = CM.RowAbsoluteSums();
                Vector<double> k2 = CM.Power(3).Diagonal();
                // cyc3 counts the two-step cycles of the binary G1, the links that go both ways.
                Vector<double> cyc3 = G1.Power(2).Diagonal();
                double[] k3 = new double[numchannels];
                k2 = k2.Divide(2);
                for (int i = 0; i < numchannels; i++)
                {
                    // A node with no triangles gets an infinite degree, so its coefficient is 0
                    // rather than 0/0. A node with nonzero triangles but a zero denominator still
                    // yields Infinity or NaN and affects the average.
                    if (k2[i] == 0) k1[i] = Double.PositiveInfinity;
                    k3[i] = k2[i] / (k1[i] * (k1[i] - 1) - 2 * cyc3[i]);

                }
                functionals_value[0] = k3.Average();
            }
            if (degree_selected == true || num_link_selected==true|| num_neur_selected==true)
            {
                Vector<double> d_in = G1.ColumnAbsoluteSums();
                Vector<double> d_out = G1.RowAbsoluteSums();
                if (num_link_selected == true)
                {
                    // Each link adds 1 to one node's out-degree, so their total is the number of
                    // directed links in G1.
                    int Eff = (int)d_out.Sum();
                    functionals_value[2] = Eff;

                }
                if (degree_selected == true)
                {
                    FileStream inputdegree = new FileStream(Directory.GetParent(address) + "\\Degree" + ".txt", FileMode.Create);
                    StreamWriter writedegree = new StreamWriter(inputdegree);
                    writedegree.WriteLine("in_degree" + "\t" + "out_degre" + "\t" + "degree" + "\n");
                    for (int i = 0; i < d_in.Count; i++)
                    {
                        writedegree.WriteLine(d_in[i].ToString() + "\t" + "\t" + d_out[i].ToString() + "\t" + "\t" + (d_in[i] + d_out[i]).ToString());
                    }
                    writedegree.Close();
                    inputdegree.Dispose();
                }
                if (num_neur_selected == true)
                {
                    int ind = 0;
                    for (int i = 0; i < numchannels; i++)
                    {
                        if (d_in[i] != 0) ind++;
                        else if (d_out[i] != 0) ind++;
                    }
                    functionals_value[3] = ind;
                }
            }
            if (pl_selected == true)
            {
                SparseMatrix D_old = new SparseMatrix(numchannels, numchannels);
                SparseMatrix D = new SparseMatrix(numchannels, numchannels);
                SparseMatrix lambda = new SparseMatrix(numchannels, numchannels);
                
                int n = 1;
                // D is a copy of G1, so writing distances into D leaves G1 as it is while its
                // powers are taken in D_old. The loop stops when a pass marks no new pair.
                D = (SparseMatrix)G1.Clone();
                D_old = G1;
                do
                {
                    n++;
                    D_old =(SparseMatrix) D_old.Multiply(G1);
                    lambda.Clear();
                    for (int i = 0; i < numchannels; i++)
                    {
                        for (int j = 0; j < numchannels; j++)
                        {
                            if (D_old[i, j] != 0 && D[i, j] == 0)
                            {

                                lambda[i, j] = 1;
                                D[i, j] = n;
                            }
                        }
                    }
                } while (lambda.NonZerosCount != 0);
                double sum_dist = 0;
                int count = 0;
                FileStream inputpath = new FileStream(Directory.GetParent(address) + "\\Path_Length" + ".txt", FileMode.Create);
                StreamWriter writepath = new StreamWriter(inputpath);
                for (int i = 0; i < numchannels; i++)
                {
                    for (int j = 0; j < numchannels; j++)
                    {

                        // Unreachable pairs become Infinity and the diagonal becomes 0, and only
                        // finite off-diagonal distances go into the mean. If no pair is reachable,
                        // count is 0 and the result is 0/0, which is NaN.
                        if (D[i, j] == 0 && i != j) D[i, j] = Double.PositiveInfinity;
                        else if (i == j) D[i, j] = 0; else { sum_dist = D[i, j] + sum_dist; count++; }
                        // The replacement handles the Italian-culture text for positive infinity.
                        // Under other cultures the infinity text is written unchanged.
                        writepath.Write(D[i, j].ToString().Replace("+Infinito", "Inf")+"\t");
                    }
                    writepath.Write("\n");
                }
                writepath.Close();
                inputpath.Dispose();
                functionals_value[1] = sum_dist / count;
            }
            return functionals_value;
               
        }
        //read_binned_trains() legge gli N file di un set ordinati per numero di elettrodo, come JE, e
        //restituisce per ciascuno il treno binnato: spike contati per bin di fs*bin/1000 campioni
        //(i campioni finali che non riempiono un bin sono scartati).
        //id_el: numeri degli elettrodi ordinati
        //active: posizioni (0-based) degli elettrodi con frequenza media >= min_rate (spike/s),
        //calcolata come in JE sul numero di spike (righe del file meno intestazione e riga vuota finale)
        public double[][] read_binned_trains(string address, int N, double freq, double bintime, double min_rate, out int[] id_el, out int[] active)
        {
            string[] T = Directory.GetFiles(address);
            id_el = electrode_numbers(T);
            int BIN = (int)Math.Truncate((bintime * freq) / 1000);
            double[][] trains = new double[N][];
            System.Collections.Generic.List<int> act = new System.Collections.Generic.List<int>();
            for (int i = 0; i < N; i++)
            {
                int pos = electrode_find_file_position(T, id_el[i].ToString());
                string[] lines = File.ReadAllLines(T[pos == -1 ? i : pos]);
                int durata = int.Parse(lines[0]);
                trains[i] = new double[durata / BIN];
                // The last line of the file is the empty one, as JE reads it.
                for (int j = 1; j < lines.Length - 1; j++)
                {
                    int b = (int.Parse(lines[j]) - 1) / BIN;
                    if (b < trains[i].Length) trains[i][b]++;
                }
                if ((lines.Length - 2) / (durata / freq) >= min_rate) act.Add(i);
            }
            active = act.ToArray();
            return trains;
        }
        //electrode_numbers() restituisce i numeri degli elettrodi (dopo l'ultimo "_" del nome) ordinati
        public int[] electrode_numbers(string[] files)
        {
            int[] id_el = files.Select(f => int.Parse(Path.GetFileNameWithoutExtension(f.Substring(f.LastIndexOf("_") + 1)))).ToArray();
            Array.Sort(id_el);
            return id_el;
        }
        //correlation_file_electrodes() legge dai nomi dei file r<name>_<idy>.txt di crosscorrfolder
        //i numeri degli elettrodi attivi, ordinati, e name
        public int[] correlation_file_electrodes(string crosscorrfolder, out string name)
        {
            string[] r = Directory.GetFiles(crosscorrfolder, "r*.txt");
            string first = Path.GetFileName(r[0]);
            name = first.Substring(1, first.LastIndexOf("_") - 1);
            return electrode_numbers(r);
        }
        //write_correlation_files() scrive in crosscorrfolder un file r<name>_<idy[ap]>.txt per ogni
        //elettrodo attivo: per ogni partner bp = ap..nchNS-1 una riga di intestazione e i 2L+1 valori
        //di corr(ap, bp), ritardi -L..L, nel formato letto da Compute_Max_correlation_peak
        public void write_correlation_files(string crosscorrfolder, string name, int[] idy, Func<int, int, double[]> corr)
        {
            Directory.CreateDirectory(crosscorrfolder);
            for (int ap = 0; ap < idy.Length; ap++)
            {
                StreamWriter wr = new StreamWriter(crosscorrfolder + "/r" + name + "_" + idy[ap] + ".txt");
                for (int bp = ap; bp < idy.Length; bp++)
                {
                    wr.WriteLine("r" + idy[ap] + "_" + idy[bp]);
                    foreach (double v in corr(ap, bp)) wr.WriteLine(v.ToString(System.Globalization.CultureInfo.InvariantCulture));
                }
                wr.Dispose();
            }
        }
        public double[] plot_raster(string address,float mfr,float fs,float time,float start_time,Chart ch,Color c,int ss,string style)
        {
            ch.Series.Clear();
            ch.Series.Add("Spikes");
        int count = 0;


        ch.Series[0].IsVisibleInLegend = false;
        string[] files = Directory.GetFiles(address);
        // Sorted by name, as Windows lists them, so the rows follow the electrodes.
        Array.Sort(files, StringComparer.OrdinalIgnoreCase);
        time /= 1000;
        int num_ele = files.Length;
        double[] fr = new double[num_ele];
        FileStream inputfile_temp = new FileStream(files[0], FileMode.Open);
        StreamReader rdfile_temp = new StreamReader(inputfile_temp);
        int cnt = 0;

        // The first line of the first file is read as the recording length in samples. It sets the
        // number of matrix columns and the length used in every firing rate.
        int num_line_temp = int.Parse(rdfile_temp.ReadLine());
        rdfile_temp.Dispose();
        // time is in milliseconds, divided by 1000 above, while start_time is used as seconds.
        int num_range = (int)(Math.Round(time * fs));
        int num_range_start = (int)(Math.Round(start_time * fs));
        inputfile_temp.Close();
        SparseMatrix M = new SparseMatrix(num_ele, num_line_temp);
        for (int i = 0; i < num_ele; i++)
        {

            FileStream inputfile = new FileStream(files[i], FileMode.Open);
            StreamReader rdfile = new StreamReader(inputfile);
            cnt = 0;
            while (rdfile.ReadLine() != null) cnt += 1;

            rdfile.Dispose();
            inputfile.Close();
            FileStream inputfile2 = new FileStream(files[i], FileMode.Open);
            StreamReader rdfile2 = new StreamReader(inputfile2);
            int[] temp = new int[cnt];

            // Reading stops at cnt-1 lines. The header becomes temp[0], which is why plotting
            // starts at index 1.
            for (int j = 0; j < cnt - 1; j++)
            {
                temp[j] = int.Parse(rdfile2.ReadLine());
            }
            // The rate is in spikes per second, counting the spikes only: the header and the final
            // empty line are left out. Example: 101 spikes over 100000 samples at fs 10000 give 10.1.
            fr[i] = (cnt - 2) / (num_line_temp / fs);
            rdfile2.Dispose();
            inputfile2.Close();

            // Channels with a rate equal to mfr are plotted and counted here, and kept in fr_temp
            // below with the same comparison.
            if(fr[i]>=mfr)
            {
                count++; 
                // Spikes are in ascending order: those up to the start are skipped, and plotting
                // stops at the first spike at or after the end. temp[1..cnt-2] hold the spikes.
                for (int j2 = 1; j2 < cnt - 1 && temp[j2] < num_range; j2++)
                {
                    // Rows are numbered from 1 in file order, so the y position of a channel
                    // matches its index in the sorted file list plus 1.
                    if (num_range_start < temp[j2])
                        ch.Series[0].Points.AddXY(temp[j2] / fs, i + 1);
                }
            }




        }
        
        double[] result = new double[2];
        double[] fr_temp = new double[count];
        int flag=0;
        for (int i = 0; i < num_ele; i++)
        {
            if (fr[i] >= mfr)
            {
                fr_temp[flag] = fr[i];
                flag++;
            }

        }
        result[0] = MathNet.Numerics.Statistics.Statistics.Mean(fr_temp);
        result[1] = MathNet.Numerics.Statistics.Statistics.StandardDeviation(fr_temp);
        ch.Series[0].ChartType = SeriesChartType.Point;
        ch.Series[0].Color = c;
        if (style == "Circle") ch.Series[0].MarkerStyle =MarkerStyle.Circle; else 
            if(style=="Square")
        ch.Series[0].MarkerStyle = MarkerStyle.Square; else if(style=="Triangle") ch.Series[0].MarkerStyle = MarkerStyle.Triangle; else
            ch.Series[0].MarkerStyle = MarkerStyle.Star4;
        if(ss==1)
        ch.Series[0].MarkerSize = 1; else if(ss==2) ch.Series[0].MarkerSize = 2; else
            ch.Series[0].MarkerSize = 3;
        ch.ChartAreas[0].AxisX.MajorGrid.Enabled = false;
        ch.ChartAreas[0].AxisX.Crossing = 0;
        ch.ChartAreas[0].AxisY.Crossing = 0;
        ch.ChartAreas[0].AxisY.MajorGrid.Enabled = false;
        ch.ChartAreas[0].AxisX.Minimum = 0;
        ch.ChartAreas[0].AxisX.Maximum = num_range / fs;
        ch.ChartAreas[0].AxisY.Maximum = num_ele;
            return result;
        
    }
    }
}
