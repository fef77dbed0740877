using UnityEngine;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
//De esta forma la información persiste en el dispositivo, incluso cuando el juego se cierra,
//al no poder usarse los gameobjects, hay que serializar la clase datosAGuardar creada para acceder desde el juego

public class EstadoJuego : MonoBehaviour {

    //aqui se guarda el dinero y las mejoras
    public int estadoDinero;

    //al ser el dañador del barril sencillo se puede comprar mejoras
    public int mejoraEstadoBarril;

    //mejora de la velocidad de la muralla
    public int mejoraEstadoArmaEspecial;

    //mejora de las armas, metidos en un atributo  para que pueda ser mandado por notificationCenter, es necesario al manejar codigo interno de unity
    public int mejoraEstadoArmas = -1;

    //waves que completamos en mi caso que la wave 1 es la numero 0, wave 2 es la 1 etc...
    public int numeroWaveBuilding;
    public int numeroWaveUnderground;
    public int numeroWaveLabScience;
    public int numeroWaveLabBio;
    //instanciamos la variable global
    public static EstadoJuego estadoJuego;
    //variable que almacena la propiedad persistentDataPath en la cual (android OS)
    //guarda nuestra información en el dispositivo
    private string rutaArchivo;

    void Awake()
    {
        //obtenemos en ruta creando un archivo con extensión .dat, igualmente da igual la extensión
        rutaArchivo = Application.persistentDataPath + "/datos.dat";

        //nos aseguramos que sólo exista una variable global de la clase EstadoJuego
        if (estadoJuego == null)
        {
            //si estadoJuego es igual a null lo igualamos con 
            //esta componente y evitamos que se destrulla al cargar nuevas escenas
            estadoJuego = this;

            //evitamos que se destruya este gameobject si cambiamos de escena
            DontDestroyOnLoad(gameObject);
        }
        else if (estadoJuego != this)
        {
            //en caso de que ya exista esta variable y esté instanciada correctamente 
            //destruimos el gameobject que esté cargando este script
            Destroy(gameObject);
        }
    }

    // Use this for initialization
    void Start ()
    {
        //en la primera scene cargamos las mejoras y dinero obtenidos de la partida anterior
        Cargar();
    }
	
	// Update is called once per frame
	void Update ()
    {
	
	}

    public void Guardar()
    {
            //creamos una instancia de la clase proporcionada por .Net Framework
            BinaryFormatter bf = new BinaryFormatter();

            //abrimos un fichero, que se corresponderá con la ruta donde
            //se guarda todo, mejoras y dinero (si no es creado primero)
            FileStream file = File.Create(rutaArchivo);

            //instanciamos la clase creada especialmente para este proceso
            //para ello tenemos que crear los objetos y mandas su valor
            //correspondiente
            DatosAGuardar datos = new DatosAGuardar();

            //las variables globales no estaticas son enviadas
            //a "datos" para poder ser guardadas.
            datos.estadoDinero=estadoDinero;
            datos.mejoraEstadoArmas=mejoraEstadoArmas;
            datos.mejoraEstadoBarril=mejoraEstadoBarril;
            datos.mejoraEstadoArmaEspecial=mejoraEstadoArmaEspecial;
            datos.numeroWaveLabScience=numeroWaveLabScience;
            datos.numeroWaveLabBio=numeroWaveLabBio;
            datos.numeroWaveBuilding=numeroWaveBuilding;
            datos.numeroWaveUnderground=numeroWaveUnderground;

            //serializamos el fichero creado pasandole como parametros el objeto
            //y los datos a almacenar
            bf.Serialize(file, datos);
            //cerramos la stream del fichero
            file.Close();
    }

    public void Cargar()
    {
        //comprobamos que exista un archivo creado en esta ruta
        if (File.Exists(rutaArchivo))
        {
            //creamos una instancia de la clase proporcionada por .Net Framework
            BinaryFormatter bf = new BinaryFormatter();
            //solo se permite leer la clase de datos guardados
            bf.Binder = new DatosAGuardarBinder();

            //abrimos un fichero, que se corresponderá con la ruta donde
            //se guarda todo, mejoras y dinero
            //especificamos la ruta a abrir y un modo de Apertura del Fichero, en este caso open existing que 
            //seria abrir el fichero existente
            FileStream file = File.Open(rutaArchivo, FileMode.Open);

            //deserializamos el fichero creado pasandole su valor a los datos
            //guardados en la clase creada
            DatosAGuardar datos;
            try
            {
                datos = (DatosAGuardar)bf.Deserialize(file);
            }
            finally
            {
                //cerramos la stream del fichero, también si no se puede leer
                file.Close();
            }


            //ahora podemos saber el estado de todas las variables
            //debido a un proceso de serialización
            estadoDinero = datos.estadoDinero;
            mejoraEstadoArmas = datos.mejoraEstadoArmas;
            mejoraEstadoArmaEspecial = datos.mejoraEstadoArmaEspecial;
            mejoraEstadoBarril = datos.mejoraEstadoBarril;
            //estas variables usan valor estático y no cambian nunca (al menos en este juego),
            //por lo que la meto dentro de la instancia de carga de datos para solo tener 1 
            //archivo de instancia
            numeroWaveBuilding=datos.numeroWaveBuilding;
            numeroWaveUnderground=datos.numeroWaveUnderground;
            numeroWaveLabScience=datos.numeroWaveLabScience;
            numeroWaveLabBio=datos.numeroWaveLabBio;
        }
        else
        {
            //si no existe el archivo que guarda la información inicializamos los valores (cuando estamos en el primer mapa,cuando nuestra partida es nueva
            estadoDinero = 0;
            mejoraEstadoArmas = -1;
            mejoraEstadoArmaEspecial = 0;
            mejoraEstadoBarril = 0;
            numeroWaveBuilding = 0;
            numeroWaveUnderground = 0;
            numeroWaveLabScience = 0;
            numeroWaveLabBio = 0;
        }
    }
}
[System.Serializable]
class DatosAGuardar
{
    public int estadoDinero;
    public int mejoraEstadoArmas;
    public int mejoraEstadoBarril;
    public int mejoraEstadoArmaEspecial;
    //estas variables usan valor estático y no cambian nunca (al menos en este juego),
    //por lo que la meto dentro de la instancia de carga de datos para solo tener 1 
    //archivo de instancia
    public int numeroWaveBuilding;
    public int numeroWaveUnderground;
    public int numeroWaveRuins;
    public int numeroWaveLabScience;
    public int numeroWaveLabBio;
}

//limita la deserialización a la clase de datos guardados
sealed class DatosAGuardarBinder : SerializationBinder
{
    public override System.Type BindToType(string assemblyName, string typeName)
    {
        if (typeName == typeof(DatosAGuardar).FullName)
            return typeof(DatosAGuardar);
        throw new SerializationException("Tipo no permitido: " + typeName);
    }
}
